/*
 * Drives TransactionService entry screens through the shared site host for one account, using
 * slips of prefix T1 whose defaults come from Slip. The constructor seeds an ISIN, a clearing
 * member, a settlement, a holding of 1000 and a slip book. Tests then save, modify and delete
 * slips, and check what the lookup operations read back or which refusal message comes back.
 * Closure and pledge tests also verify and unverify instructions through the data service and
 * watch the free balance and pledge lists change. The voucher test posts payments and journal
 * vouchers and reads the ledger.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using CYLEDOR.Web.Services;
using Model;
using Model.Masters;
using Model.Masters.Slipbook;
using Model.Transactions;
using Xunit;
using Action = Model.Settings.Action;

namespace CYLEDOR.Web.Tests
{
    [Collection("Site")]
    public class InstructionEntryTests
    {
        /// <summary>
        /// Only A is created as a client here; B is used solely as the counter account.
        /// </summary>
        private const string A = "1200000000002101", B = "1200000000002102";
        private readonly SiteHost _Host;

        public InstructionEntryTests(SiteHost vHost)
        {
            _Host = vHost;
            _Host.Client(new modClientMaster { CCLIENTBOID = A, CCLIENTNAME = "Tara Sen" });
            // The settlement T1S1 spans a wide date range, so lookups dated today find it. The
            // holding gives A 1000 units to move.
            _Host.Sql("INSERT OR IGNORE INTO ISIN (CISINCODE, CISINNAME) VALUES ('INE21T', 'T1'); INSERT OR IGNORE INTO BP VALUES ('T1CM', 'T1 Broking', 'CM', 'T1CM', 'A');"
                + "INSERT OR IGNORE INTO Settlement VALUES ('T1N', 'T1S1', '2026-01-01', '2099-01-01', NULL); INSERT OR REPLACE INTO Holding VALUES ('" + A + "', 'INE21T', 1000, 0, 0, NULL)");
            // Record.Exception captures and discards any exception from these setup calls, so a
            // failure in them cannot abort the test.
            Record.Exception(() => _Host.Data("InsertUpdateSlipbookInward", new modSlipbookInward { CSLIPBOOKTAG = "T1", CPREFIX = "T1", NSTARTBOOKNO = 2101, NNOOFBOOKS = 1, NSLIPSPERBOOK = 20, NSTARTSLIPNO = 1 }));
            Record.Exception(() => _Host.Data("SaveAssignAllSlipBookRecords", new modAssignSlip { CCLIENTBOID = A, NBOOKNO = 2101 }));
        }

        /// <summary>
        /// T returns every result of an operation, Tab casts the first to a DataTable, and V reads
        /// one column of its first row.
        /// </summary>
        private object[] T(string vOp, params object[] vArgs) => _Host.Run(typeof(TransactionService), vOp, vArgs);
        private DataTable Tab(string vOp, params object[] vArgs) => (DataTable)T(vOp, vArgs)[0];
        private object V(string vColumn, string vOp, params object[] vArgs) => Tab(vOp, vArgs).Rows[0][vColumn];
        private string Refusal(string vOp, params object[] vArgs) => _Host.Refusal(typeof(TransactionService), vOp, vArgs);
        /// <summary>
        /// Builds a slip of type S for A in INE21T with a quantity of 10, dated today, against B
        /// and T1S1. Messages name the slip by prefix and number, so slip 3 appears as T13.
        /// </summary>
        private static S Slip<S>(long vSlipNo, InstructionType? vType = null) where S : modSlipInstructions, new()
            => new S { CCLIENTBOID = A, NSLIPNO = vSlipNo, CPREFIX = "T1", CISINCODE = "INE21T", NQUANTITY = 10, DEXECUTIONDATE = DateTime.Today, CCOUNTERBOID = B, NINSTRUCTIONTYPE = vType, CSETTLEMENTNO = "T1S1", CCMBPID = "T1CM" };

        [Fact]
        public void PoolAndPayInSlips()
        {
            T("SaveCMPoolTransferInstruction", Slip<modCMPoolTransferInstruction>(1));
            // The second result tells whether the slip is already used.
            Assert.Equal("Used", T("getCMPoolBOIDList", Slip<modCMPoolTransferInstruction>(1))[1]);
            T("SavePoolToPoolInstruction", Slip<modPoolToPoolInstruction>(2));
            Assert.Equal(B, V("CCOUNTERBOID", "getPoolToPoolInst", 2L, A));
            T("SavePayinInst", Slip<Model.Settings.modPayInInstruction>(3), Action.Add);
            var oOther = Slip<modClientInstruction>(3);
            oOther.Action = Action.Delete;
            // Deleting slip 3 through the client-instruction screen is refused, since that screen
            // finds no instruction of A on it.
            Assert.Equal("Slip T13 of account " + A + " has no instruction", Refusal("saveClientInstruction", oOther));
            // The second result of the serial lookup for slip 4 is the clearing member T1CM.
            Assert.Equal("T1CM", T("getSerialNoDetail", 4L, "T1", Action.Add, "", "T1")[1]);
        }

        [Fact]
        public void TransfersAndTheirMasters()
        {
            Assert.Equal("T1S1", T("getSettlemnt", "T1N", DateTime.Today)[0]);
            var oClient = Slip<modClientInstruction>(5);
            oClient.Rows = new List<modInstruction> { new modInstruction(), new modInstruction { NINSTRUCTIONTYPE = InstructionType.OnMarket, NQUANTITY = 5 } };
            T("saveClientInstruction", oClient);
            // The total of 15 matches the slip's 10 plus the on-market row's 5.
            Assert.Equal(15.0, Tab("getClientInst", 5L, A).Compute("SUM(NQUANTITY)", ""));
            var oInter = Slip<modInterDepositoryInstructions>(6);
            // An inter-depository slip is refused until CCOUNTERDPID is set.
            Assert.Equal("InterDepository instructions need CCOUNTERDPID", Refusal("InterDepository", oInter));
            oInter.CCOUNTERDPID = "IN300001";
            T("InterDepository", oInter);
            Assert.Equal("IN300001", V("CCOUNTERDPID", "getSerialNoListEdit", oInter, true));
            T("SaveCLientCombined", Slip<modClientCombinedInstructions>(7));
            Assert.Single(Tab("getClientCombinedInst", 7L, A).Rows);
            Assert.Single(Tab("getParticularIsinId", "T1", false).Rows);
        }

        [Fact]
        public void SlipsTakeTheirScreensTypesOnce()
        {
            var oSlip = Slip<modClientInstruction>(9, InstructionType.Pledge);
            // The client screen refuses a pledge type, but accepts a slip whose type is left null.
            Assert.Equal("Pledge instructions are not entered here", Refusal("saveClientInstruction", oSlip));
            oSlip.NINSTRUCTIONTYPE = null;
            T("saveClientInstruction", oSlip);
            // Adding the same slip again is refused as used.
            Assert.Equal("Slip T19 is used", Refusal("saveClientInstruction", oSlip));
            Assert.StartsWith("Instructions entered", (string)T("showInstructionDetail")[0]);
            // Modify changes the saved quantity to 3, and Delete removes the slip's rows.
            oSlip.Action = Action.Modify;
            oSlip.NQUANTITY = 3;
            T("saveClientInstruction", oSlip);
            Assert.Equal(3.0, V("NQUANTITY", "getClientInst", 9L, A));
            oSlip.Action = Action.Delete;
            T("saveClientInstruction", oSlip);
            Assert.Empty(Tab("getClientInst", 9L, A).Rows);
            oSlip.Action = Action.Add;
            oSlip.CISINCODE = "INE21X";
            Assert.Equal("ISIN INE21X does not exist", Refusal("saveClientInstruction", oSlip));
            // After the delete, and the refused add of an unknown ISIN, slip 9 reads as Unused
            // again.
            Assert.Equal("Unused", T("getAllSerialDetail", oSlip)[1]);
        }

        [Fact]
        public void ClosingNeedsATargetForHoldings()
        {
            var oClose = new modClientCloseInstruction { CCLIENTBOID = A, CREASONCODE = "V", DCLOSUREDATE = DateTime.Today };
            // A closure without a counter account for the holdings is refused, and a second
            // closure of the same account is refused too.
            Assert.EndsWith("the account they move to is required", Refusal("SaveClientClose", oClose));
            oClose.CCOUNTERBOID = B;
            T("SaveClientClose", oClose);
            Assert.EndsWith("already has a closure instruction", Refusal("SaveClientClose", oClose));
            // The closure's id is taken from the verify list filtered by account and closure type.
            var oChosen = new modVerifyInstruction { INSTRUCTIONIDS = new List<long> { (long)_Host.Table("GetVerify", new modVerifyInstruction { CCLIENTBOID = A, NINSTRUCTIONTYPE = (int)InstructionType.AccountClosure }, 0).Rows[0]["NINSTRUCTIONID"] } };
            _Host.Data("GetVInstructionResult", oChosen);
            // Verifying the closure empties the free balance, and unverifying it restores the
            // 1000.
            Assert.Equal(0.0, _Host.Table("GetHolding", A, "INE21T").Rows[0]["NFREEBALANCE"]);
            _Host.Data("GetUnVInstructionResult", oChosen);
            Assert.Equal(1000.0, _Host.Table("GetHolding", A, "INE21T").Rows[0]["NFREEBALANCE"]);
            _Host.Data("GetVInstructionResult", oChosen);
            // After re-verifying, the instructions that refer to the closure get batch 0.
            // Unverifying then leaves the balance at 0.
            _Host.Sql("UPDATE Instruction SET NBATCHNO = 0 WHERE NREFINSTRUCTIONID = " + oChosen.INSTRUCTIONIDS[0]);
            _Host.Data("GetUnVInstructionResult", oChosen);
            Assert.Equal(0.0, _Host.Table("GetHolding", A, "INE21T").Rows[0]["NFREEBALANCE"]);
        }

        [Fact]
        public void PledgesCloseWithinTheirBalance()
        {
            // Pledges 10 units on slip 11, then confirms the pledge by its id.
            T("savePledgeRequest", Slip<modPledgeRequest>(11));
            long vID = (long)V("NINSTRUCTIONID", "getPledgeRefrence", 11L, A);
            T("SavePledgeConfirmationDetail", new modPledgeConfirmation { NINSTRUCTIONID = vID });
            var oUnpledge = Slip<modPledgeRequest>(12, InstructionType.Unpledge);
            oUnpledge.NREFINSTRUCTIONID = vID;
            oUnpledge.NQUANTITY = 11;
            // An unpledge of 11 against the 10 pledged is refused, and 4 is accepted.
            Assert.StartsWith("Pledge " + vID + " is not a verified pledge", Refusal("savePledgeRequest", oUnpledge));
            oUnpledge.NQUANTITY = 4;
            T("savePledgeRequest", oUnpledge);
            // The verification file holds the unpledge's instruction id as its only text.
            File.WriteAllText(_Host.Site + "dbfiles/T1.csv", V("NINSTRUCTIONID", "getPledgeRefrence", 12L, A) + "");
            Assert.Equal("1 pledge instructions verified", T("getPledgeVerifyResult", "T1.csv", "Verify", Pledge.Unpledge)[0]);
            T("SavePledgeConfirmationDetail", new modPledgeConfirmation { Metadata = "Re-Pledge", NREFINSTRUCTIONID = vID, CCOUNTERBOID = B, DEXECUTIONDATE = DateTime.Today });
            Assert.Empty(Tab("getAllRequriedDetail", oUnpledge).Rows);
            // Setting a batch on A's type 10 instructions moves the unpledge from the Unverify
            // list to the Return list.
            _Host.Sql("UPDATE Instruction SET NBATCHNO = 1 WHERE NINSTRUCTIONTYPE = 10 AND CCLIENTBOID = '" + A + "'");
            Assert.Empty(Tab("getPledgeList", "Unverify", null, Pledge.Unpledge, A).Rows);
            Assert.Single(Tab("getPledgeList", "Return", null, Pledge.Unpledge, A).Rows);
        }

        [Fact]
        public void VouchersPostToTheLedger()
        {
            // The voucher series and the bank account T1B are set up, with any exception
            // discarded.
            Record.Exception(() => _Host.Data("VoucherSeriesConfiguration", new modVoucherSeries { CVOUCHERTYPE = "T1R", CPREFIX = "T1R" }));
            Record.Exception(() => _Host.Data("GeneralAccountsConfiguration", "", "T1B", "Bank", "", "", "", ""));
            T("SavePaymentDetail", new modPaymentEntry { CVOUCHERTYPE = "T1R", CCLIENTBOID = A, CACCOUNTCODE = "T1B", NAMOUNT = 500, DENTRYDATE = DateTime.Today });
            // The payment of 500 shows as a credit in A's ledger.
            Assert.Equal(500.0, V("NCREDIT", "getLedgerDetail", A));
            var oJV = new modJournalVoucher { CVOUCHERTYPE = "T1R", DENTRYDATE = DateTime.Today, Lines = new List<modPaymentEntry> { new modPaymentEntry { CCLIENTBOID = A, NDEBIT = 100 }, new modPaymentEntry { CACCOUNTCODE = "T1B", NCREDIT = 90 } } };
            // A journal voucher whose debit of 100 and credit of 90 differ is refused.
            Assert.EndsWith("debits and credits that are equal", Refusal("SaveJournalVoucher", oJV));
            oJV.Lines[1].NCREDIT = 100;
            // The second word of the save message is used as the voucher number, and its preview
            // has one row per line.
            Assert.Equal(2, Tab("getJournalVoucherPreview", "T1R", ((string)T("SaveJournalVoucher", oJV)[0]).Split(' ')[1]).Rows.Count);
            DataTable dt = Tab("getLedgerDetail", "T1B");
            // The bank ledger holds the 500 debit from the payment and the 100 credit from the
            // journal voucher.
            Assert.Equal(new object[] { 500.0, 100.0 }, new[] { dt.Compute("SUM(NDEBIT)", ""), dt.Compute("SUM(NCREDIT)", "") });
        }
    }
}
