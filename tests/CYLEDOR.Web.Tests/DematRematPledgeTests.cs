/*
 * Drives demat, remat, pledge, slip, closure, POA and courier transactions by naming
 * TransactionService methods on the shared SiteHost. The constructor prepares three accounts, four
 * ISINs, a rejection code, a courier and a nine-slip book assigned to account A. Setup saves that
 * may already have run in an earlier instance are wrapped in Record.Exception, which catches and
 * returns any exception so a duplicate does not stop the constructor. Tests put holdings and
 * instructions straight into tables with Sql, call operations through the short helpers, and check
 * results with Free.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CYLEDOR.Web.Services;
using Model;
using Model.Masters;
using Model.Masters.GeneralMaster;
using Model.Masters.Slipbook;
using Model.Transactions;
using Model.Transactions.Demat;
using Model.Transactions.Remat;
using Xunit;

namespace CYLEDOR.Web.Tests
{
    [Collection("Site")]
    public class DematRematPledgeTests
    {
        private const string A = "1200000000002201", B = "1200000000002202", C = "1200000000002203", I = "INE22A0101", Saved = "Record saved successfully";
        private readonly SiteHost _Host;
        private readonly DateTime _Day = DateTime.Today;

        public DematRematPledgeTests(SiteHost vHost)
        {
            _Host = vHost;
            foreach (string vBOID in new[] { A, B, C })
                _Host.Client(new modClientMaster { CCLIENTBOID = vBOID, CCLIENTNAME = "T2", CPAN = "TWOPQ" + vBOID.Substring(12) + "Z" });
            // INSERT OR IGNORE leaves ISINs that an earlier instance already inserted in place.
            _Host.Sql("INSERT OR IGNORE INTO ISIN (CISINCODE) VALUES ('" + I + "1'), ('" + I + "2'), ('" + I + "3'), ('" + I + "4')");
            Record.Exception(() => _Host.Data("ConfigRejectionMaster", new modRejectionDetails { CREJECTIONCODE = "T2R", CREJECTIONREASON = "T2" }));
            Record.Exception(() => _Host.Data("CourierMasterConfiguration", new modCourierMaster { CCOURIERCODE = "T2C", CCOURIERNAME = "T2" }));
            Record.Exception(() => _Host.Data("InsertUpdateSlipbookInward", new modSlipbookInward { CSLIPBOOKTAG = "T2", CPREFIX = "T2", NSTARTBOOKNO = 2201, NNOOFBOOKS = 1, NSLIPSPERBOOK = 9, NSTARTSLIPNO = 1 }));
            Record.Exception(() => _Host.Data("SaveAssignAllSlipBookRecords", new modAssignSlip { CCLIENTBOID = A, NBOOKNO = 2201, DASSIGNDATE = _Day }));
        }

        /// <summary>
        /// Run returns an array: index 0 is the operation's result and later entries hold further
        /// outputs, as getSerialCount and SaveUnpledgeClosure use below. T takes index 0, and R
        /// casts it to a DataTable.
        /// </summary>
        private object[] Out(string vOp, params object[] vArgs) => _Host.Run(typeof(TransactionService), vOp, vArgs);
        private object T(string vOp, params object[] vArgs) => Out(vOp, vArgs)[0];
        private DataTable R(string vOp, params object[] vArgs) => (DataTable)T(vOp, vArgs);
        private string No(string vOp, params object[] vArgs) => _Host.Refusal(typeof(TransactionService), vOp, vArgs);
        /// <summary>
        /// Reads the free balance of one account and ISIN suffix. For example, Free(A, "1") reads
        /// NFREEBALANCE of A for INE22A01011.
        /// </summary>
        private object Free(string vBOID, string vISIN) => _Host.Table("GetHolding", vBOID, I + vISIN).Rows[0]["NFREEBALANCE"];
        /// <summary>
        /// Writes a batch file into dbfiles and returns only its name, which is what the approval
        /// and rejection operations take. Because this method is named File, System.IO.File must be
        /// written out in full.
        /// </summary>
        private string File(string vName, string vText) { System.IO.File.WriteAllText(_Host.Site + "dbfiles/" + vName, vText); return vName; }
        /// <summary>
        /// Adds an instruction on account A under prefix T2 for the given slip. Each call needs an
        /// unused NINSTRUCTIONID.
        /// </summary>
        private void Slip(int vID, int vSlip) => _Host.Sql("INSERT INTO Instruction (NINSTRUCTIONID, CCLIENTBOID, CPREFIX, NSLIPNO) VALUES (" + vID + ", '" + A + "', 'T2', " + vSlip + ")");

        [Fact]
        public void DematIsEnteredApprovedAndRejected()
        {
            var oEntry = new modDematEntry { CCLIENTBOID = A, CISINCODE = I + "1", NQUANTITY = 100, CREFERENCENO = "T2D1", DEXECUTIONDATE = _Day };
            Assert.Equal(Saved, T("SetDematEntry", oEntry));
            Assert.Equal("Demat request T2D1 already exists", No("SetDematEntry", oEntry));
            Assert.Single(R("getInstructionStatus", new modInstructionStatus { CCLIENTBOID = A, DFROMDATE = _Day, DTODATE = _Day }, InstructionType.Demat).Rows);
            // Under FormType.MutualFund there is no entered demat T2D1, so the file is refused.
            // The next call reuses the file "t2d" by name under Securities.
            Assert.StartsWith("There is no entered demat request T2D1", No("SetDematApproval", _Day, File("t2d", "T2D1"), FormType.MutualFund));
            Assert.Equal("1 demat requests approved", T("SetDematApproval", _Day, "t2d", FormType.Securities));
            Assert.Equal(100.0, Free(A, "1"));
            // Each rejection line is "reference,rejection code". Rejecting the approved request
            // takes the 100 back out of the free balance.
            Assert.Equal("1 demat requests rejected", T("SetDematRejection", File("t2e", "T2D1,T2R"), ""));
            Assert.Equal(0.0, Free(A, "1"));
        }

        [Fact]
        public void RematIsApprovedWithinTheFreeBalance()
        {
            // Account B starts with 50 free of ISIN suffix 2.
            _Host.Sql("INSERT INTO Holding VALUES ('" + B + "', '" + I + "2', 50, 0, 0, NULL)");
            foreach (int q in new[] { 30, 40 })
                T("SetRematEntry", new modRematEntry { CCLIENTBOID = B, CISINCODE = I + "2", NQUANTITY = q, CREFERENCENO = "T2M" + q, DEXECUTIONDATE = _Day });
            Assert.Equal("1 remat requests approved", T("SetRematApproval", File("t2m", "T2M30"), FormType.Securities));
            // With 30 approved out of 50, the 40 request is refused for lack of free balance.
            Assert.StartsWith("Account " + B + " holds less than 40", No("SetRematApproval", File("t2n", "T2M40"), FormType.Securities));
            // Rejecting the approved T2M30 returns its 30, so the free balance is back to 50.
            T("SetRematRejection", new List<modRematRejectionTrn> { new modRematRejectionTrn { CREFERENCENO = "T2M30", CREJECTIONCODE = "T2R" } }, null);
            Assert.Equal(50.0, Free(B, "2"));
        }

        [Fact]
        public void PledgeIsUnpledgedAndInvokedWithinItsOpenQuantity()
        {
            // Seeds a verified pledge instruction of type 9 for 100 from A to B. A's holding has
            // 100 in the fourth value and nothing in the free third value.
            _Host.Sql("INSERT INTO Instruction (NINSTRUCTIONID, NINSTRUCTIONTYPE, CCLIENTBOID, CISINCODE, NQUANTITY, CCOUNTERBOID, CREFERENCENO, CSTATUS) VALUES (22001, 9, '" + A + "', '" + I + "3', 100, '" + B + "', '2200001', 'Verified'); INSERT INTO Holding VALUES ('" + A + "', '" + I + "3', 0, 100, 0, NULL)");
            Assert.Equal(100.0, R("getPledgeOrderInfo", new modUnPledgeClosure(), "2200001").Rows[0]["NBALANCE"]);
            object[] vSaved = Out("SaveUnpledgeClosure", new modUnPledgeClosure { CREFERENCENO = "2200001", NQUANTITY = 30 });
            // Unpledging 30 of 100 returns the updated order, showing a balance of 70, plus the
            // Saved message as the second output.
            Assert.Equal(new object[] { 70.0, Saved }, new[] { ((DataTable)vSaved[0]).Rows[0]["NBALANCE"], vSaved[1] });
            // An invocation is capped by the open pledged quantity: 80 is more than the 70 left.
            Assert.Equal("Pledge 2200001 has only 70 pledged", No("SavePledgeInvocation", new modUnPledgeClosure { NREFINSTRUCTIONID = 22001, NQUANTITY = 80 }));
            T("SavePledgeInvocation", new modUnPledgeClosure { NREFINSTRUCTIONID = 22001, NQUANTITY = 20 });
            long vUnpledge = (long)R("getUnPledgeConfirmation", new modPledgeConfirmation { CCLIENTBOID = A }).Rows[0][0];
            // Confirming the unpledge releases its 30 into A's free balance.
            Assert.Equal("1 unpledge confirmed", T("SaveUnPledgeConfirmation", new modPledgeConfirmation { INSTRUCTIONIDS = new List<long> { vUnpledge } }));
            Assert.Equal(30.0, Free(A, "3"));
            // Only the first ID is an entered invocation, so one is confirmed and B receives the
            // invoked 20. The unpledge ID is skipped.
            var oInvoke = new modInvocationConfirmation { INSTRUCTIONIDS = new List<long> { (long)R("getInvokConfirm", B).Rows[0][0], vUnpledge } };
            Assert.Equal("1 invocation confirmed", T("SaveInvokConfirm", oInvoke));
            Assert.Equal(20.0, Free(B, "3"));
            // Sent again, neither ID is an entered invocation any more, so the whole request is
            // refused.
            Assert.Equal("None of the instructions chosen is an entered invocation", No("SaveInvokConfirm", oInvoke));
        }

        [Fact]
        public void InwardedSlipIsReconciledAndScanned()
        {
            // The slip is inwarded as carrying two instructions, and reconciliation later needs
            // both of them entered.
            var oInward = new modInwardInstruction { NSLIPNO = 1, CPREFIX = "T2", NINSTRUCTIONS = 2 };
            Assert.Equal(Saved, T("SaveInwardInstruction", oInward));
            // Slip names are the prefix followed by the number, so prefix T2 and slip 1 read
            // "T21".
            Assert.Equal("Slip T21 is already inwarded", No("SaveInwardInstruction", oInward));
            Slip(22011, 1);
            _Host.Sql("UPDATE Slip SET CSTATUS = 'Used', DSTATUSDATE = datetime('now', 'localtime') WHERE NBOOKNO = 2201 AND NSLIPNO = 1");
            var oSlip = new SlipReconciliationParam { DFROMDATE = _Day, DTODATE = _Day, CBRANCHCODE = "HO", NBOOKNO = 2201, NSLIPNO = 1 };
            // Only one of the two declared instructions exists yet, so reconciliation is refused.
            Assert.Equal("Slip 1 carries 2 instructions and 1 are entered", No("SetSlipReconciliation", oSlip));
            Slip(22012, 1);
            Assert.Equal("Slip 1 reconciled", T("SetSlipReconciliation", oSlip));
            Assert.Equal("Y", R("getSlipReconciliationZoom", oSlip).Select("NBOOKNO = 2201")[0]["CRECONCILED"]);
            var oScan = new modDISscanInstructionParam { DFROMDATE = _Day, DTODATE = _Day };
            // A used slip stays in the scan list until a scan is saved for it.
            Assert.Single(R("getDisScanRefresh", oScan).Select("NBOOKNO = 2201 AND NSLIPNO = 1"));
            // A one-byte PSCAN is enough to count as scanned and drop the slip from the list.
            T("SaveDisScanDetails", new List<modDISscanInstruction> { new modDISscanInstruction { CCLIENTBOID = A, CPREFIX = "T2", NSLIPNO = 1, PSCAN = new byte[] { 1 } } });
            Assert.Empty(R("getDisScanRefresh", oScan).Select("NBOOKNO = 2201 AND NSLIPNO = 1"));
        }

        [Fact]
        public void SlipIsRejectedInternally()
        {
            Slip(22021, 2);
            var oReject = new modInternalRejection { NSLIPNO = 2, CPREFIX = "T2", CREJECTIONCODE = "NONE" };
            // The unknown code NONE is refused before anything is rejected.
            Assert.StartsWith("A rejection code", No("SaveInternalRejection", oReject));
            // The rejection detail for slip 2 with prefix T2 lists the single instruction, 22021,
            // added above.
            Assert.Equal(22021L, Assert.Single(R("getRejectionDetail", 2L, "T2").Select())["NINSTRUCTIONID"]);
            oReject.CREJECTIONCODE = "T2R";
            Assert.Equal("Slip T22 rejected", T("SaveInternalRejection", oReject));
            // Once rejected, the slip cannot be rejected again.
            Assert.Equal("Slip T22 is rejected", No("SaveInternalRejection", oReject));
            Assert.Single(R("getSearchDetails", _Day, _Day, "T2").Rows);
        }

        [Fact]
        public void ClosureTransfersHoldingsAndClosesAccount()
        {
            // Account C holds 10 free of ISIN suffix 4, and closure must move all of it to B.
            _Host.Sql("INSERT INTO Holding VALUES ('" + C + "', '" + I + "4', 10, 0, 0, NULL)");
            var oClosure = new modAccountClosureInstructions { CCLIENTBOID = C, CREASONCODE = "T", CCOUNTERBOID = B };
            Assert.Equal(Saved, T("SetProcedure", oClosure));
            Assert.StartsWith("Account " + C + " has closure request", No("SetProcedure", oClosure));
            var oWindow = new List<mod941window> { new mod941window { CCLIENTBOID = C, CISINCODE = I + "4", NQUANTITY = 4 } };
            // Transferring only 4 of the 10 would leave securities behind, so the closure transfer
            // is refused.
            Assert.Equal("Account " + C + " still holds securities", No("SaveAccCloDxData", oWindow, ""));
            oWindow[0].NQUANTITY = 10;
            T("SaveAccCloDxData", oWindow, "T2");
            // After the full transfer, B holds the 10.
            Assert.Equal(10.0, Free(B, "4"));
            // The account is closed, so a new closure request for it is refused as inactive.
            Assert.Equal("Account " + C + " is not active", No("SetProcedure", oClosure));
            Assert.Equal("Verified", R("getAccTransClosureDetails", new modAccTransmissionClosure { CCLIENTBOID = C, DFROMDATE = _Day, DTODATE = _Day }).Rows[0]["CSTATUS"]);
        }

        [Fact]
        public void POAInstructsItsMappedAccounts()
        {
            // Maps A to POA T2P with 'Y' as the fourth value. B gets no mapping, so verifyClient
            // refuses it.
            _Host.Sql("INSERT OR IGNORE INTO POA (CPOAID) VALUES ('T2P'); INSERT OR IGNORE INTO ClientPOA VALUES ('" + A + "', 'T2P', NULL, 'Y', 'admin')");
            T("verifyClient", A);
            Assert.StartsWith("Account " + B + " has no verified mapping", No("verifyClient", B));
            var oPOA = new modPOAInstructionParam { CPOAID = "T2P", CCLIENTBOID = A, CPREFIX = "T2", NSLIPNO = 3, CSLIPBOOKTAG = "T2", INSTRUCTIONS = new List<modInstruction> {
                new modInstruction { NINSTRUCTIONTYPE = InstructionType.OffMarket, CCLIENTBOID = A, CISINCODE = I + "1", NQUANTITY = 5, CPREFIX = "T2", NSLIPNO = 3, DEXECUTIONDATE = _Day } } };
            // getSerialCount reports through its second output. That count drops by one once a
            // slip is used, as the check after savePOADetails shows.
            int vUnused = (int)Out("getSerialCount", oPOA)[1];
            Assert.Equal(Saved, T("savePOADetails", oPOA));
            Assert.Equal(vUnused - 1, Out("getSerialCount", oPOA)[1]);
            // isStopCheck returns a status and a message. Slip 3 of prefix T2 is now reported used
            // as "T23".
            Assert.Equal(new object[] { "Used", "Slip T23 is used" }, Out("isStopCheck", oPOA));
            Assert.Single(R("getPOADetails", oPOA).Rows);
        }

        [Fact]
        public void DocumentsAreRegisteredAndSentByCourier()
        {
            T("SaveInwardOutward", new modInwardOutward { CCLIENTBOID = A, CDOCUMENTCODE = "1", CREFERENCENO = "T2I" });
            var oFind = new modInwardOutwardRegister { CREFERENCENO = "T2I" };
            long vInward = (long)R("getInwardDoucumentDetails", oFind, false).Rows[0]["NENTRYNO"];
            // Registering without a document code is refused before the inward entry is looked up.
            Assert.Equal("A document code is required", No("SaveInwardOutwardRegister", oFind));
            T("SaveInwardOutwardRegister", new modInwardOutwardRegister { NINWARDNO = vInward, CDOCUMENTCODE = "1", CREFERENCENO = "T2I" });
            // Once registered, the inward entry no longer appears among the inward documents.
            Assert.Empty(R("getInwardDoucumentDetails", oFind, false).Rows);
            // Sends the outward register's second row together with the registered inward entry.
            // Only one of these two entries is updated with courier details.
            var oSent = new modCourierDetailsParam { ENTRYNOS = new List<long> { (long)R("getInwardOutwardRegister", oFind, true).Rows[1]["NENTRYNO"], vInward }, CCOURIERCODE = "T2C", CPODNO = "T2POD", CPODSTATUS = "2" };
            Assert.Equal("1 documents updated", T("setCourierDetails", oSent));
            Assert.Single(R("getCourierDocument", oSent).Rows);
            // The courier report counts the one document sent by T2C today.
            Assert.Equal(1L, R("getCourierDetailsReport", new modCourierReportDetails { CCOURIERCODE = "T2C", DFROMDATE = _Day, DTODATE = _Day }).Rows[0]["NDOCUMENTS"]);
        }
    }
}
