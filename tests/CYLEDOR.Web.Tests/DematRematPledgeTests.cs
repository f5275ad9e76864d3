using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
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
        private const string A = "1200000000002201", B = "1200000000002202", C = "1200000000002203";
        private readonly SiteHost _Host;
        private readonly DateTime _Today = DateTime.Today;

        public DematRematPledgeTests(SiteHost vHost)
        {
            _Host = vHost;
            foreach (string vBOID in new[] { A, B, C })
                _Host.Client(new modClientMaster { CCLIENTBOID = vBOID, CCLIENTNAME = "T2 " + vBOID, CPAN = "TWOPQ" + vBOID.Substring(12) + "Z" });
            _Host.Sql("INSERT OR IGNORE INTO ISIN (CISINCODE, CISINNAME) VALUES ('INE22A01011', 'T2 Demat'), ('INE22A01029', 'T2 Remat'), ('INE22A01037', 'T2 Pledge'), ('INE22A01045', 'T2 Closure')");
            Record.Exception(() => _Host.Data("ConfigRejectionMaster", new modRejectionDetails { CREJECTIONCODE = "T2R", CREJECTIONREASON = "Certificates differ" }));
            Record.Exception(() => _Host.Data("InsertUpdateSlipbookInward", new modSlipbookInward { CSLIPBOOKTAG = "T2", CPREFIX = "T2", NSTARTBOOKNO = 2201, NNOOFBOOKS = 1, NSLIPSPERBOOK = 10, NSTARTSLIPNO = 1 }));
            Record.Exception(() => _Host.Data("SaveAssignAllSlipBookRecords", new modAssignSlip { CCLIENTBOID = A, NBOOKNO = 2201, DASSIGNDATE = _Today }));
        }

        private object T(string vOperation, params object[] vArguments) => _Host.Run(typeof(TransactionService), vOperation, vArguments)[0];
        private DataTable Rows(string vOperation, params object[] vArguments) => (DataTable)T(vOperation, vArguments);
        private string No(string vOperation, params object[] vArguments) => _Host.Refusal(typeof(TransactionService), vOperation, vArguments);
        private object Free(string vBOID, string vISIN) => _Host.Table("GetHolding", vBOID, vISIN).Rows[0]["NFREEBALANCE"];
        private string Upload(string vName, string vText) { File.WriteAllText(_Host.Site + "dbfiles/" + vName, vText); return vName; }

        [Fact]
        public void DematIsEnteredApprovedAndRejected()
        {
            var oEntry = new modDematEntry { CCLIENTBOID = A, CISINCODE = "INE22A01011", NQUANTITY = 100, CREFERENCENO = "T2D1", NCERTIFICATES = 2, DEXECUTIONDATE = _Today };
            Assert.Equal("Record saved successfully", T("SetDematEntry", oEntry));
            Assert.Equal("Demat request T2D1 already exists", No("SetDematEntry", oEntry));
            Assert.True((bool)T("getCheckDRFNumber", "T2D1", "Add"));
            Assert.Equal("Entered", Rows("getInstructionStatus", new modInstructionStatus { CCLIENTBOID = A, DFROMDATE = _Today, DTODATE = _Today }, InstructionType.Demat).Rows[0]["CSTATUS"]);
            Assert.NotEmpty(Rows("getMakerDetails").Select("CLOGINNAME = 'admin'"));
            Assert.Equal("There is no entered demat request T2X on a Securities form", No("SetDematApproval", _Today, Upload("t2x.txt", "T2X"), FormType.Securities));
            Assert.Single(Rows("getDematApprovalDetails", "Entered", _Today, FormType.Securities).Select("CREFERENCENO = 'T2D1'"));
            Assert.Equal("1 demat requests approved", T("SetDematApproval", _Today, Upload("t2d.txt", "T2D1"), FormType.Securities));
            Assert.Equal(100.0, Free(A, "INE22A01011"));
            Assert.Equal("1 demat requests rejected", T("SetDematRejection", Upload("t2dr.txt", "T2D1,T2R"), "Reject"));
            Assert.Equal(0.0, Free(A, "INE22A01011"));
            Assert.Equal("T2R", Rows("getDematSavedDetails", A, "T2D1", "").Rows[0]["CREJECTIONCODE"]);
        }

        [Fact]
        public void RematIsEnteredApprovedAndRejected()
        {
            _Host.Sql("INSERT OR REPLACE INTO Holding VALUES ('" + B + "', 'INE22A01029', 50, 0, 0, NULL)");
            Assert.Equal("Record saved successfully", T("SetRematEntry", new modRematEntry { CCLIENTBOID = B, CISINCODE = "INE22A01029", NQUANTITY = 30, CREFERENCENO = "T2M1", DEXECUTIONDATE = _Today }));
            T("SetRematEntry", new modRematEntry { CCLIENTBOID = B, CISINCODE = "INE22A01029", NQUANTITY = 40, CREFERENCENO = "T2M2", DEXECUTIONDATE = _Today });
            Assert.Equal(2, Rows("getRematApprovalDetails", "Entered", (DateTime)Rows("getRematDates", "Entered", FormType.Securities).Rows[0][0], FormType.Securities).Select("CCLIENTBOID = '" + B + "'").Length);
            Assert.Equal("1 remat requests approved", T("SetRematApproval", Upload("t2m.txt", "T2M1"), FormType.Securities));
            Assert.StartsWith("Account " + B + " holds less than 40", No("SetRematApproval", Upload("t2m2.txt", "T2M2"), FormType.Securities));
            Assert.Equal(20.0, Free(B, "INE22A01029"));
            Assert.Single(Rows("getRematRejectionDetails", new modRematRejectionTrn { CCLIENTBOID = B }).Rows);
            Assert.Equal("1 remat requests rejected", T("SetRematRejection", new List<modRematRejectionTrn> { new modRematRejectionTrn { CREFERENCENO = "T2M1", CREJECTIONCODE = "T2R" } }, null));
            Assert.Equal(50.0, Free(B, "INE22A01029"));
            Assert.Single(Rows("getRematSavedDetails").Select("CREFERENCENO = 'T2M1'"));
        }

        [Fact]
        public void PledgeIsUnpledgedAndInvokedUpToItsOpenQuantity()
        {
            _Host.Sql("INSERT INTO Instruction (NINSTRUCTIONID, NINSTRUCTIONTYPE, CCLIENTBOID, CISINCODE, NQUANTITY, CCOUNTERBOID, CREFERENCENO, CSTATUS) VALUES (22001, 9, '" + A + "', 'INE22A01037', 100, '" + B + "', '2200001', 'Verified');"
                + "INSERT INTO Holding VALUES ('" + A + "', 'INE22A01037', 0, 100, 0, NULL)");
            Assert.Equal(100.0, Rows("getPledgeOrderInfo", new modUnPledgeClosure(), "2200001").Rows[0]["NOPENQUANTITY"]);
            object[] vSaved = _Host.Run(typeof(TransactionService), "SaveUnpledgeClosure", new modUnPledgeClosure { CREFERENCENO = "2200001", NQUANTITY = 30 });
            Assert.Equal(new object[] { 70.0, "Record saved successfully" }, new[] { ((DataTable)vSaved[0]).Rows[0]["NOPENQUANTITY"], vSaved[1] });
            Assert.Equal("Pledge 2200001 has only 70 pledged", No("SavePledgeInvocation", new modUnPledgeClosure { NREFINSTRUCTIONID = 22001, NQUANTITY = 80 }));
            T("SavePledgeInvocation", new modUnPledgeClosure { NREFINSTRUCTIONID = 22001, NQUANTITY = 20 });
            Assert.Equal(50.0, Rows("getInvocationPledgeOrderDetails", 2200001L).Rows[0]["NOPENQUANTITY"]);
            Assert.Equal(50.0, Rows("getPledgeDetailAccSlip", new modUnPledgeClosure { CCLIENTBOID = A }).Rows[0]["NOPENQUANTITY"]);
            long vUnpledge = (long)Rows("getUnPledgeConfirmation", new modPledgeConfirmation { CCLIENTBOID = A }).Rows[0]["NINSTRUCTIONID"];
            Assert.Equal("1 unpledge confirmed", T("SaveUnPledgeConfirmation", new modPledgeConfirmation { INSTRUCTIONIDS = new List<long> { vUnpledge } }));
            Assert.Equal(30.0, Free(A, "INE22A01037"));
            var oInvoke = new modInvocationConfirmation { INSTRUCTIONIDS = new List<long> { (long)Rows("getInvokConfirm", B).Rows[0]["NINSTRUCTIONID"], vUnpledge } };
            Assert.Equal("1 invocation confirmed", T("SaveInvokConfirm", oInvoke));
            Assert.Equal(20.0, Free(B, "INE22A01037"));
            Assert.Equal("None of the instructions chosen is an entered invocation", No("SaveInvokConfirm", oInvoke));
        }

        [Fact]
        public void InwardedSlipsAreReconciledWithTheirInstructionsAndScanned()
        {
            Assert.Equal("Unused", Rows("getSerialDetail", 1L, "T2", Model.Settings.Action.Add, "T2").Rows[0]["CSTATUS"]);
            var oInward = new modInwardInstruction { NSLIPNO = 1, CSLIPBOOKTAG = "T2", CPREFIX = "T2", NINSTRUCTIONS = 2 };
            Assert.Equal("Record saved successfully", T("SaveInwardInstruction", oInward));
            Assert.Equal("Slip T21 is already inwarded", No("SaveInwardInstruction", oInward));
            _Host.Sql("INSERT INTO Instruction (NINSTRUCTIONID, NINSTRUCTIONTYPE, CCLIENTBOID, CPREFIX, NSLIPNO) VALUES (22011, 1, '" + A + "', 'T2', 1); UPDATE Slip SET CSTATUS = 'Used', DSTATUSDATE = datetime('now', 'localtime') WHERE NBOOKNO = 2201 AND NSLIPNO = 1");
            var oSlip = new SlipReconciliationParam { DFROMDATE = _Today, DTODATE = _Today, CBRANCHCODE = "HO", NBOOKNO = 2201, NSLIPNO = 1 };
            Assert.Equal(1L, Rows("getSlipReconciliationZoom", oSlip).Select("NBOOKNO = 2201")[0]["NENTERED"]);
            Assert.Equal("Slip 1 carries 2 instructions and 1 are entered", No("SetSlipReconciliation", oSlip));
            _Host.Sql("INSERT INTO Instruction (NINSTRUCTIONID, NINSTRUCTIONTYPE, CCLIENTBOID, CPREFIX, NSLIPNO) VALUES (22012, 1, '" + A + "', 'T2', 1)");
            Assert.Equal("Slip 1 reconciled", T("SetSlipReconciliation", oSlip));
            Assert.NotEqual(0L, Rows("getSlipReconciliationDetails", oSlip).Rows[0]["NRECONCILED"]);
            Assert.Single(Rows("getInwardSearchDetails", _Today, _Today).Select("NBOOKNO = 2201"));
            var oScan = new modDISscanInstructionParam { DFROMDATE = _Today, DTODATE = _Today };
            Assert.Single(Rows("getDisScanRefresh", oScan).Select("NBOOKNO = 2201"));
            Assert.Equal("1 slips scanned", T("SaveDisScanDetails", new List<modDISscanInstruction> { new modDISscanInstruction { CCLIENTBOID = A, CPREFIX = "T2", NSLIPNO = 1, PSCAN = new byte[] { 1 } } }));
            Assert.Empty(Rows("getDisScanRefresh", oScan).Select("NBOOKNO = 2201"));
        }

        [Fact]
        public void SlipIsRejectedInternallyWithItsInstructions()
        {
            _Host.Sql("INSERT INTO Instruction (NINSTRUCTIONID, NINSTRUCTIONTYPE, CCLIENTBOID, CPREFIX, NSLIPNO) VALUES (22021, 1, '" + A + "', 'T2', 2)");
            var oReject = new modInternalRejection { NSLIPNO = 2, CPREFIX = "T2", CREJECTIONCODE = "NONE" };
            Assert.Equal("A rejection code of the rejection master is required", No("SaveInternalRejection", oReject));
            oReject.CREJECTIONCODE = "T2R";
            Assert.Equal("Slip T22 rejected", T("SaveInternalRejection", oReject));
            Assert.Equal("Slip T22 is rejected", No("SaveInternalRejection", oReject));
            Assert.Equal("T2R", Rows("getRejectionDetail", 2L, "T2").Rows[0]["CREASON"]);
            Assert.Single(Rows("getSearchDetails", _Today, _Today, "T2").Rows);
        }
    }
}
