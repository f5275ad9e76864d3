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
        private const string B1 = "1200000000002301", B2 = "1200000000002302", ISIN = "INE230A01011";
        private readonly SiteHost _Host;

        public BillingAndVerificationTests(SiteHost vHost)
        {
            _Host = vHost;
            _Host.Data("SaveCharges", new modChargeMaster { CFEESCODE = "T3F", CCHARGECODE = "OFFMARKET", NRATE = 25 });
            _Host.Client(new modClientMaster { CCLIENTBOID = B1, CCLIENTNAME = "T3 One", CFEESCODE = "T3F" });
            _Host.Client(new modClientMaster { CCLIENTBOID = B2, CCLIENTNAME = "T3 Two", CFEESCODE = "T3F" });
            _Host.Sql("INSERT OR IGNORE INTO ISIN (CISINCODE) VALUES ('" + ISIN + "'), ('INE230B01011'); INSERT OR IGNORE INTO Instruction (NINSTRUCTIONID, NINSTRUCTIONTYPE, CCLIENTBOID, CISINCODE, NQUANTITY, CSTATUS, "
                + "DEXECUTIONDATE, CCOUNTERBOID) VALUES (23001, 1, '" + B1 + "', '" + ISIN + "', 10, 'Verified', '2028-06-09', '" + B2 + "'), (23002, 12, '" + B1 + "', 'INE230B01011', 1, 'Entered', '2028-08-02', NULL), "
                + "(23010, 1, '" + B1 + "', '" + ISIN + "', 10, 'Entered', '2028-04-03', '" + B2 + "'), (23011, 1, '" + B1 + "', '" + ISIN + "', 5, 'Entered', '2028-04-03', '" + B2 + "')");
        }

        private object[] Run(string vOperation, params object[] vArguments) => _Host.Run(typeof(TransactionService), vOperation, vArguments);
        private DataTable Tab(string vOperation, params object[] vArguments) => (DataTable)Run(vOperation, vArguments)[0];
        private string No(string vOperation, params object[] vArguments) => _Host.Refusal(typeof(TransactionService), vOperation, vArguments);
        private static DateTime D(int vMonth, int vDay) => new DateTime(2028, vMonth, vDay);
        private void Upload(string vName, string vText) => File.WriteAllText(_Host.Site + "dbfiles/" + vName, vText);

        [Fact]
        public void BillsChargeInstructionsAndAdditionalChargesAndAreAmendedAndBilledAgain()
        {
            Assert.Equal("T3 One", Run("getBOIDNameDetails", B1)[1]);
            Upload("t3add.txt", B1 + ",COURIER,15,Courier\n");
            Assert.Equal("1 additional charges saved", Run("saveAditionalCharges", D(6, 12), "t3add.txt")[0]);
            Assert.Single(Tab("getAdditionalChargesDetails", D(6, 12)).Select("CCLIENTBOID = '" + B1 + "'"));
            var oBill = new BillPreparationParam { DBILLDATE = D(6, 30), DFROMDATE = D(6, 1), DTODATE = D(6, 30), CCLIENTBOID = B1 };
            Assert.Equal("2 charges due", Run("GetObligationBillDetails", oBill)[1]);
            Assert.Equal(40.0, ((DataTable)Run("GetBillPreparationDetails", oBill)[0]).Rows[0]["NAMOUNT"]);
            Assert.Equal("Bill 20280630-" + B1 + " covers the period or bill date", No("GetBillPreparationDetails", oBill));
            Assert.Equal("Line 1: bill 20280630-" + B1 + " covers 12-Jun-2028", No("saveAditionalCharges", D(6, 12), "t3add.txt"));
            Assert.Equal("15-Jun-2028 is in a period already billed", No("getBillDateValidity", D(6, 15)));
            Assert.Equal("2028-07-01", Tab("getBillDateValidity", D(7, 31)).Rows[0]["DFROMDATE"]);
            Upload("t3amend.txt", Tab("getBillAmendmentDetails", new modManualBillamendments { CBILLNO = "20280630-" + B1 }).Select("NINSTRUCTIONID = 23001")[0]["NCHARGEID"] + ",30\n");
            Assert.Equal("1 charges amended", Run("saveManualBillAmendmentDetails", "t3amend.txt", "Y")[0]);
            var oRebill = new ReBillPreparationParam { DBILLDATE = D(6, 30) };
            Assert.Equal(45.0, Tab("GetReBillGenerationDetails", oRebill).Rows[0]["NAMOUNT"]);
            Assert.Equal(40.0, Tab("SetReBillGenerationDetails", oRebill).Rows[0]["NAMOUNT"]);
            Assert.Equal("1 bills deleted", _Host.Utility("SetBillProcedure", new modBillDeletion { DBILLDATE = D(6, 30) }));
        }

        [Fact]
        public void DaysWithoutInstructionsAndISINsWithoutRatesAreFound()
        {
            Assert.Equal(new object[] { "2028-08-01", "2028-08-04" }, Array.ConvertAll(Tab("GetMissingTranDates", D(8, 1), D(8, 5)).Select("DTRANSDATE <> '2028-08-03'"), r => r[0]));
            Assert.Single(Tab("GetMissingClosingRate", D(8, 2), D(8, 2)).Select("CISINCODE = 'INE230B01011'"));
            Upload("t3rate.txt", "INE230B01011,12.5\nINE23X,1\n");
            Assert.Equal("Line 2: there is no ISIN INE23X", No("SetMissingClosingRate", "t3rate.txt"));
            Upload("t3rate.txt", "INE230B01011,12.5\n");
            Assert.Equal("1 closing rates saved", Run("SetMissingClosingRate", "t3rate.txt")[0]);
            Assert.Empty(Tab("GetMissingClosingRate", D(8, 2), D(8, 2)).Select("CISINCODE = 'INE230B01011'"));
        }

        [Fact]
        public void InstructionsAreVerifiedOrRejectedAllOrNoneAndVerifiedAgain()
        {
            _Host.Sql("INSERT INTO Holding VALUES ('" + B1 + "', '" + ISIN + "', 100, 0, 0, NULL)");
            var vTypes = new List<InstructionType> { InstructionType.OffMarket };
            Assert.Equal(2, Tab("getAllVerifyRejectDetails", vTypes, "12000000").Select("CCLIENTBOID = '" + B1 + "'").Length);
            var oLists = new ListContainer();
            oLists.Add(new List<long> { 23010 });
            oLists.Add(new List<long> { 23011 });
            oLists.Add("T3R");
            Assert.Equal("A rejection code of the rejection master is required", No("SaveAllDetails", oLists));
            _Host.Data("ConfigRejectionMaster", new modRejectionDetails { CREJECTIONCODE = "T3R", CREJECTIONREASON = "T3" });
            Assert.Equal("1 instructions verified, 1 rejected", Run("SaveAllDetails", oLists)[0]);
            Assert.Equal(10.0, _Host.Table("GetHolding", B2, ISIN).Rows[0]["NFREEBALANCE"]);
            Assert.Single(Tab("getAllReVerifyDetails", vTypes, "12000000").Select("NINSTRUCTIONID = 23011"));
            var oAgain = new ListContainer();
            oAgain.Add(null);
            oAgain.Add(new List<long> { 23011 });
            Assert.Equal("1 instructions verified again", Run("SaveReVerifyDetails", oAgain)[0]);
            Assert.Equal("Instruction 23011 is not rejected", No("SaveReVerifyDetails", oAgain));
        }

        [Fact]
        public void FreezesAreVerifiedAndLiftedByUnfreezesWhileInForce()
        {
            Run("SaveFreezeDetails", new modFreezeUnFreeze { NINSTRUCTIONTYPE = InstructionType.Freeze, CCLIENTBOID = B2, DEXECUTIONDATE = D(7, 3) });
            long vID = (long)Tab("getFreezeUnFreezeDetailsforEdit", B2, true).Rows[0]["NINSTRUCTIONID"];
            var oUnfreeze = new modFreezeUnFreeze { NINSTRUCTIONTYPE = InstructionType.Unfreeze, CCLIENTBOID = B2, DEXECUTIONDATE = D(7, 4), NREFINSTRUCTIONID = vID };
            Assert.Equal("Freeze " + vID + " of account " + B2 + " is not in force", No("SaveFreezeDetails", oUnfreeze));
            var oParam = new modFreezeUnfreezeParam { CCLIENTBOID = B2 };
            var vList = new List<modFreezeUnFreeze> { new modFreezeUnFreeze { NINSTRUCTIONID = vID } };
            Assert.Single(Tab("getFreezeUnfreezeVerifyDetails", oParam).Rows);
            Assert.Equal("1 instructions verified", Run("SaveFreezeUnFreezeVerifyUnverifyDetails", vList, oParam)[0]);
            Assert.Single(Tab("getFreezeUnFreeze").Select("NINSTRUCTIONID = " + vID));
            Assert.Single(Tab("getUnFreezeDetails", vID.ToString()).Rows);
            Assert.Equal("Record saved successfully", Run("SaveFreezeDetails", oUnfreeze)[0]);
            Assert.Equal("Freeze " + vID + " is not in force", No("getUnFreezeDetails", vID.ToString()));
            Assert.EndsWith("or an unfreeze lifts it", No("SaveFreezeUnFreezeVerifyUnverifyDetails", vList, new modFreezeUnfreezeParam { CSTATUS = "Verified" }));
        }

        [Fact]
        public void BankEntriesAreReconciledByHandAndFromTheStatement()
        {
            Record.Exception(() => _Host.Data("VoucherSeriesConfiguration", new modVoucherSeries { CVOUCHERTYPE = "Receipt", CPREFIX = "R" }));
            Record.Exception(() => _Host.Data("GeneralAccountsConfiguration", "", "T3BANK", "T3 Bank", "", "", "", ""));
            Upload("t3cash.txt", B1 + ",100,Cheque 231\n" + B1 + ",50,Cheque 232\n");
            _Host.Utility("setBulkCashBankImport", new modBulkCashBankImportParam { CFILENAME = "t3cash.txt", CVOUCHERTYPE = "Receipt", CACCOUNTCODE = "T3BANK", DENTRYDATE = D(3, 1) });
            var oReco = new modManualReco { CACCOUNTCODE = "T3BANK", DFROMDATE = D(3, 1), DTODATE = D(3, 31) };
            object vEntry = Tab("getManualRecoDetails", oReco).Rows[0]["NENTRYID"];
            Upload("t3reco.txt", vEntry + ",2028-02-05\n");
            Assert.Equal("Line 1: there is no bank entry " + vEntry + " made by that date", No("saveManualRecoDetails", "t3reco.txt"));
            Upload("t3reco.txt", vEntry + ",2028-03-05\n");
            Assert.Equal("1 entries reconciled", Run("saveManualRecoDetails", "t3reco.txt")[0]);
            Upload("t3stmt.txt", "2028-03-06,50,Cheque 232\n2028-03-06,70,Cheque 239\n");
            Assert.Equal("1 of 2 statement lines reconciled", Run("SaveAutoRecoDetails", new modAutoReconciliation { CACCOUNTCODE = "T3BANK", CFILENAME = "t3stmt.txt" })[0]);
            Assert.Equal(150.0, Run("getManualRecoDetails", oReco)[2]);
            Assert.Empty(Tab("getAutoRecoDetails", "T3BANK", "Unreconciled").Rows);
        }

        [Fact]
        public void POAInterDepositoryInstructionsAreWrittenOnSlipsAndScanned()
        {
            _Host.Data("InsertUpdateSlipbookInward", new modSlipbookInward { CSLIPBOOKTAG = "DIS", CPREFIX = "T", NSTARTBOOKNO = 2301, NNOOFBOOKS = 1, NSLIPSPERBOOK = 5, NSTARTSLIPNO = 230001 });
            _Host.Data("SaveAssignAllSlipBookRecords", new modAssignSlip { CCLIENTBOID = B1, NBOOKNO = 2301 });
            _Host.Data("SavePOAMasterCorporate", new modPOAMasterCorporate { CPOAID = "T3POA", CPOANAME = "T3", CPOATYPE = "POA" });
            _Host.Data("SavePOAMaster", new modPOAMaster { CCLIENTBOID = B1, CPOAID = "T3POA" });
            var oSlip = new modInterDepositoryInstructions { NSLIPNO = 230001, CPREFIX = "T", INSTRUCTIONS = new List<modInstruction> { new modInstruction {
                CCLIENTBOID = B1, CISINCODE = ISIN, NQUANTITY = 5, DEXECUTIONDATE = D(5, 2), CCOUNTERDPID = "IN300001", CCOUNTERBOID = "10000001", CPOAID = "T3POA" } } };
            Assert.Equal("POA T3POA is not verified for account " + B1, No("ConfigInterDPPOA", oSlip));
            _Host.Data("SavePOAVerifyUnverify", new modPOAVerify { CCLIENTBOID = B1, CPOAID = "T3POA" });
            Assert.Equal(B1, Tab("getInterDPPOAData", oSlip, false).Rows[0]["CCLIENTBOID"]);
            Assert.Equal("Record saved successfully", Run("ConfigInterDPPOA", oSlip)[0]);
            Assert.Equal("IN300001", Tab("getInterDPPOAData", oSlip, true).Rows[0]["CCOUNTERDPID"]);
            Assert.Equal("Used", Run("getCommonSerialNoDetail", new modCommonInstructionParam { NSLIPNO = 230001, CPREFIX = "T" })[2]);
            var oScan = new InstructionsScanParam { DEXECUTIONDATE = D(5, 2), INSTRUCTIONLIST = new List<modInstructionsScan> { new modInstructionsScan { CSERIALNO = "T230001", CFILENAME = "t3page.jpg" } } };
            Run("SetInstrutionsDetails", oScan);
            Assert.Equal("Failed", Tab("GetInstrutionsDetails", oScan).Select("CSERIALNO = 'T230001'")[0]["CSTATUS"]);
        }

        [Fact]
        public void EDISAuthorisationsAreReadFromTheDepository()
        {
            var oForm = new FormUrlEncodedContent(new Dictionary<string, string> { { "boid", B2 }, { "isin", ISIN }, { "quantity", "7" } });
            _Host.Http.PostAsync(_Host.Setting("EDISServiceURL") + "authorise", oForm).Result.EnsureSuccessStatusCode();
            DataRow dr = Tab("geteDISTransactionStatus", new modEDISTransactionStatusParam { CCLIENTBOID = B2, DFROMDATE = DateTime.Today, DTODATE = DateTime.Today }).Rows[0];
            Assert.Equal(ISIN + " Authorised", dr["CISINCODE"] + " " + dr["CSTATUS"]);
        }
    }
}
