/*
 * Drives TransactionService, plus one UtilityService call, through the shared SiteHost for
 * billing, instruction and freeze verification, bank reconciliation, POA slips and eDIS status.
 * The constructor defines fees code T3F with an OFFMARKET charge of 25, accounts B1 (on T3F) and
 * B2, and three off-market instructions from B1 to B2, which the billing and verification tests
 * rely on. Every upload goes to one file, t3.txt in dbfiles, so each Upload replaces the last and
 * a service reads whatever was written just before its call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net.Http;
using CYLEDOR.Web.Services;
using Model;
using Model.Masters;
using Model.Masters.GeneralMaster;
using Model.Masters.POA;
using Model.Masters.Slipbook;
using Model.Masters.ViewDetails;
using Model.Transactions;
using Model.Transactions.BillDataGeneration;
using Model.Utility;
using Xunit;

namespace CYLEDOR.Web.Tests
{
    [Collection("Site")]
    public class BillingAndVerificationTests
    {
        private const string B1 = "1200000000002301", B2 = "1200000000002302", ISIN = "INE230A01011", F = "t3.txt";
        private readonly SiteHost _Host;

        public BillingAndVerificationTests(SiteHost vHost)
        {
            _Host = vHost;
            _Host.Data("SaveCharges", new modChargeMaster { CFEESCODE = "T3F", CCHARGECODE = "OFFMARKET", NRATE = 25 });
            _Host.Client(new modClientMaster { CCLIENTBOID = B1, CCLIENTNAME = "T3", CFEESCODE = "T3F" });
            _Host.Client(new modClientMaster { CCLIENTBOID = B2, CCLIENTNAME = "T3" });
            // Each VALUES row gives id, status, execution date and quantity, and SELECT * appends
            // type 1, the ISIN, B1 and counter account B2; OR IGNORE skips rows that break a
            // uniqueness constraint, so the constructor can run before every test.
            _Host.Sql("INSERT OR IGNORE INTO ISIN (CISINCODE) VALUES ('" + ISIN + "'); INSERT OR IGNORE INTO Instruction (NINSTRUCTIONID, CSTATUS, DEXECUTIONDATE, NQUANTITY, NINSTRUCTIONTYPE, CISINCODE, CCLIENTBOID, "
                + "CCOUNTERBOID) SELECT *, 1, '" + ISIN + "', '" + B1 + "', '" + B2 + "' FROM (VALUES (23001, 'Verified', '2028-06-09', 10), (23010, 'Entered', '2028-04-03', 10), (23011, 'Entered', '2028-04-03', 5))");
        }

        /// <summary>
        /// Run returns the service's raw result array; Tab takes its item 0 as a table, and No
        /// returns the refusal text.
        /// </summary>
        private object[] Run(string v, params object[] a) => _Host.Run(typeof(TransactionService), v, a);
        private DataTable Tab(string v, params object[] a) => (DataTable)Run(v, a)[0];
        private string No(string v, params object[] a) => _Host.Refusal(typeof(TransactionService), v, a);
        private static DateTime D(int m, int d) => new DateTime(2028, m, d);
        private void Upload(string v) => File.WriteAllText(_Host.Site + "dbfiles/" + F, v);
        /// <summary>
        /// Arguments are added in order, nulls included, so a list's position tells the service how
        /// to use it.
        /// </summary>
        private static ListContainer Lists(params object[] a) { var o = new ListContainer(); Array.ForEach(a, o.Add); return o; }

        [Fact]
        public void BillsAreComputedAmendedAndRebilled()
        {
            // B1 gets an additional charge of 15 dated 12 June.
            Upload(B1 + ",CR,15,C\n");
            Assert.Equal("1 additional charges saved", Run("saveAditionalCharges", D(6, 12), F)[0]);
            var oBill = new BillPreparationParam { DBILLDATE = D(6, 30), DFROMDATE = D(6, 1), DTODATE = D(6, 30), CCLIENTBOID = B1 };
            // 40.0 is the 25 OFFMARKET charge on verified instruction 23001 of 9 June plus the
            // additional 15.
            Assert.Equal(40.0, ((DataTable)Run("GetBillPreparationDetails", oBill)[0]).Rows[0]["NAMOUNT"]);
            // Once a bill covers 12 June, saving charges for that day is refused.
            Assert.EndsWith("covers 12-Jun-2028", No("saveAditionalCharges", D(6, 12), F));
            // The bill number is the bill date as yyyyMMdd, a hyphen and the account; the file
            // line is that charge's NCHARGEID and its new amount 30.
            Upload(Tab("getBillAmendmentDetails", new modManualBillamendments { CBILLNO = "20280630-" + B1 }).Select("NINSTRUCTIONID = 23001")[0]["NCHARGEID"] + ",30\n");
            Assert.Equal("1 charges amended", Run("saveManualBillAmendmentDetails", F, "Y")[0]);
            var oRebill = new ReBillPreparationParam { DBILLDATE = D(6, 30) };
            // The rebill preview is 45.0: the amended 30 plus the additional 15.
            Assert.Equal(45.0, Tab("GetReBillGenerationDetails", oRebill).Rows[0]["NAMOUNT"]);
            Assert.Equal(40.0, Tab("SetReBillGenerationDetails", oRebill).Rows[0]["NAMOUNT"]);
            Assert.Equal("1 bills deleted", _Host.Utility("SetBillProcedure", new modBillDeletion { DBILLDATE = D(6, 30) }));
            // Between 2 and 4 April, the first missing date reported is 4 April, while 3 April
            // holds instructions 23010 and 23011.
            Assert.Equal("2028-04-04", Tab("GetMissingTranDates", D(4, 2), D(4, 4)).Rows[0][0]);
            Upload(ISIN + ",12.5\nINE23X,1\n");
            Assert.Equal("Line 2: there is no ISIN INE23X", No("SetMissingClosingRate", F));
        }

        [Fact]
        public void InstructionsAndFreezesAreVerified()
        {
            _Host.Sql("INSERT INTO Holding VALUES ('" + B1 + "', '" + ISIN + "', 100, 0, 0, NULL)");
            var vTypes = new List<InstructionType> { InstructionType.OffMarket };
            // 12000000 is the first eight digits of B1, and the two Entered instructions 23010 and
            // 23011 are listed.
            Assert.Equal(2, Tab("getAllVerifyRejectDetails", vTypes, "12000000").Select("NINSTRUCTIONID > 23009").Length);
            // Positions: instructions to verify, instructions to reject, then the rejection code.
            var oLists = Lists(new List<long> { 23010 }, new List<long> { 23011 }, "T3R");
            // T3R is refused until the rejection master holds it.
            Assert.Equal("A rejection code of the rejection master is required", No("SaveAllDetails", oLists));
            _Host.Data("ConfigRejectionMaster", new modRejectionDetails { CREJECTIONCODE = "T3R", CREJECTIONREASON = "T3" });
            Assert.Equal("1 instructions verified, 1 rejected", Run("SaveAllDetails", oLists)[0]);
            Assert.Equal(10.0, _Host.Table("GetHolding", B2, ISIN).Rows[0]["NFREEBALANCE"]);
            // A null verify list with 23011 in second place verifies the rejected instruction
            // again; a second try is refused because it is no longer rejected.
            oLists = Lists(null, new List<long> { 23011 });
            Assert.Equal("1 instructions verified again", Run("SaveReVerifyDetails", oLists)[0]);
            Assert.Equal("Instruction 23011 is not rejected", No("SaveReVerifyDetails", oLists));
            Run("SaveFreezeDetails", new modFreezeUnFreeze { NINSTRUCTIONTYPE = InstructionType.Freeze, CCLIENTBOID = B2, DEXECUTIONDATE = D(7, 3) });
            // The new freeze id is read back as a long.
            long vID = (long)Tab("getFreezeUnFreezeDetailsforEdit", B2, true).Rows[0]["NINSTRUCTIONID"];
            var oUnfreeze = new modFreezeUnFreeze { NINSTRUCTIONTYPE = InstructionType.Unfreeze, CCLIENTBOID = B2, DEXECUTIONDATE = D(7, 4), NREFINSTRUCTIONID = vID };
            // An unfreeze cannot refer to a freeze that is not yet verified.
            Assert.Equal("Freeze " + vID + " of account " + B2 + " is not in force", No("SaveFreezeDetails", oUnfreeze));
            Assert.Equal("1 instructions verified", Run("SaveFreezeUnFreezeVerifyUnverifyDetails", new List<modFreezeUnFreeze> { new modFreezeUnFreeze { NINSTRUCTIONID = vID } }, new modFreezeUnfreezeParam())[0]);
            Run("SaveFreezeDetails", oUnfreeze);
            // Once the unfreeze is saved, the freeze no longer counts as in force.
            Assert.Equal("Freeze " + vID + " is not in force", No("getUnFreezeDetails", vID.ToString()));
            // With NBATCHNO set, the freeze no longer appears among B2's verified freezes.
            _Host.Sql("UPDATE Instruction SET NBATCHNO = 1 WHERE NINSTRUCTIONID = " + vID);
            Assert.Empty(Tab("getFreezeUnfreezeVerifyDetails", new modFreezeUnfreezeParam { CCLIENTBOID = B2, CSTATUS = "Verified" }).Rows);
        }

        [Fact]
        public void BankEntriesAreReconciled()
        {
            _Host.Data("VoucherSeriesConfiguration", new modVoucherSeries { CVOUCHERTYPE = "T3", CPREFIX = "T" });
            _Host.Data("GeneralAccountsConfiguration", "", "T3B", "T3", "", "", "", "");
            // Receipts of 100 (Q1) and 50 (Q2) go into bank account T3B on 1 March.
            Upload(B1 + ",100,Q1\n" + B1 + ",50,Q2\n");
            _Host.Utility("setBulkCashBankImport", new modBulkCashBankImportParam { CFILENAME = F, CVOUCHERTYPE = "T3", CACCOUNTCODE = "T3B", DENTRYDATE = D(3, 1) });
            var oReco = new modManualReco { CACCOUNTCODE = "T3B", DFROMDATE = D(3, 1), DTODATE = D(3, 31) };
            object vEntry = Tab("getManualRecoDetails", oReco).Rows[0]["NENTRYID"];
            // A manual reco line is an entry id and a date.
            Upload(vEntry + ",2028-03-05\n");
            Run("saveManualRecoDetails", F);
            // Statement lines are date, amount, reference: 50 with Q2 matches an imported entry,
            // and 70 with no reference matches nothing.
            Upload("2028-03-06,50,Q2\n2028-03-06,70,\n");
            Assert.Equal("1 of 2 statement lines reconciled", Run("SaveAutoRecoDetails", new modAutoReconciliation { CACCOUNTCODE = "T3B", CFILENAME = F })[0]);
            // Item 2 reads 150.0, the 100 reconciled by hand plus the 50 matched from the
            // statement.
            Assert.Equal(150.0, Run("getManualRecoDetails", oReco)[2]);
            // The 20 credit to T3B on 1 February lies before the reco window, and item 1 then
            // reads −20.0.
            Run("SaveJournalVoucher", new modJournalVoucher { CVOUCHERTYPE = "T3", DENTRYDATE = D(2, 1), Lines = new List<modPaymentEntry> { new modPaymentEntry { CCLIENTBOID = B1, NDEBIT = 20 }, new modPaymentEntry { CACCOUNTCODE = "T3B", NCREDIT = 20 } } });
            Assert.Equal(-20.0, Run("getManualRecoDetails", oReco)[1]);
        }

        [Fact]
        public void POASlipsAreWrittenAndScanned()
        {
            // One book, 2301, of five slips starting at 230001.
            _Host.Data("InsertUpdateSlipbookInward", new modSlipbookInward { CSLIPBOOKTAG = "DIS", NSTARTBOOKNO = 2301, NNOOFBOOKS = 1, NSLIPSPERBOOK = 5, NSTARTSLIPNO = 230001 });
            _Host.Data("SaveAssignAllSlipBookRecords", new modAssignSlip { CCLIENTBOID = B1, NBOOKNO = 2301 });
            _Host.Data("SavePOAMasterCorporate", new modPOAMasterCorporate { CPOAID = "T3P", CPOANAME = "T3", CPOATYPE = "POA" });
            _Host.Data("SavePOAMaster", new modPOAMaster { CCLIENTBOID = B1, CPOAID = "T3P" });
            var oSlip = new modInterDepositoryInstructions { NSLIPNO = 230001, Rows = new List<modInstruction> { new modInstruction {
                CCLIENTBOID = B1, CISINCODE = ISIN, NQUANTITY = 5, DEXECUTIONDATE = D(5, 2), CCOUNTERDPID = "IN3", CPOAID = "T3P" } } };
            // A slip naming POA T3P is refused while that POA is unverified for B1.
            Assert.Equal("POA T3P is not verified for account " + B1, No("ConfigInterDPPOA", oSlip));
            _Host.Data("SavePOAVerifyUnverify", new modPOAVerify { CCLIENTBOID = B1, CPOAID = "T3P" });
            Run("ConfigInterDPPOA", oSlip);
            Assert.Equal("IN3", Tab("getInterDPPOAData", oSlip, true).Rows[0]["CCOUNTERDPID"]);
            // Slip 230001 reads Used once the inter-DP instruction is saved on it.
            Assert.Equal("Used", Run("getCommonSerialNoDetail", new modCommonInstructionParam { NSLIPNO = 230001 })[2]);
            var oScan = new InstructionsScanParam { DEXECUTIONDATE = D(5, 2), INSTRUCTIONLIST = new List<modInstructionsScan> { new modInstructionsScan { CSERIALNO = "230001", CFILENAME = F } } };
            Run("SetInstrutionsDetails", oScan);
            Assert.Equal("Failed", Tab("GetInstrutionsDetails", oScan).Select("CSERIALNO = '230001'")[0]["CSTATUS"]);
        }

        [Fact]
        public void EDISStatusIsRead()
        {
            // Posts an authorisation for B2 to the eDIS URL from the site settings and waits for
            // it to finish before the status is read.
            _Host.Http.PostAsync(_Host.Setting("EDISServiceURL") + "authorise", new StringContent("boid=" + B2 + "&isin=" + ISIN + "&quantity=7")).Wait();
            Assert.Equal("Authorised", Tab("geteDISTransactionStatus", new modEDISTransactionStatusParam { CCLIENTBOID = B2, DFROMDATE = DateTime.Today, DTODATE = DateTime.Today }).Rows[0]["CSTATUS"]);
        }
    }
}
