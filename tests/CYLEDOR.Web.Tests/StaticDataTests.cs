/*
 * Exercises master and setup operations of DataOperations and UtilityService against the shared
 * site. Before each test the constructor makes sure branch HO and one client exist. Tests save
 * through one operation and read back through another, check the messages of refused calls, and
 * use Sql to fill tables or change NBATCHNO where no operation is called for it. Rows persist
 * across tests because the database lives as long as the host.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using CYLEDOR.Web.Services;
using Model;
using Model.Helper;
using Model.Masters;
using Model.Masters.GeneralMaster;
using Model.Masters.SetupAccounts.BoAccounts;
using Model.Settings;
using Model.Transactions;
using Model.User;
using Xunit;

namespace CYLEDOR.Web.Tests
{
    [Collection("Site")]
    public class StaticDataTests
    {
        /// <summary>
        /// Every test here works on this one client, saved by the constructor.
        /// </summary>
        private const string BOID = "1200000000000201";
        private readonly SiteHost _Host;

        public StaticDataTests(SiteHost vHost)
        {
            _Host = vHost;
            // Runs before every test; Client ignores the fault from saving the same branch and
            // client again.
            _Host.Client(new modClientMaster { CCLIENTBOID = BOID, CCLIENTNAME = "Kiran Das", CPAN = "PQRST1234U", CEMAILID = "kiran@localhost" });
        }

        [Fact]
        public void LookupsStatesCessAndStampDutyAreSaved()
        {
            Assert.Equal(5, _Host.Data("getDocumentID"));
            _Host.Data("SaveLookupDetails", new modLookupDetailsParam { CLOOKUPTYPE = "Document", CCODE = "5", CDESCRIPTION = "Will" });
            Assert.NotEmpty(_Host.Table("getLookupDetails", Lookuptype.Document).Select("CDESCRIPTION = 'Will'"));
            Assert.Equal(4, _Host.Data("getCourierID"));
            // An unknown lookup type is refused with a message naming it rather than saved.
            Assert.Equal("There is no lookup type Colour", _Host.Refusal("SaveLookupDetails", new modLookupDetailsParam { CLOOKUPTYPE = "Colour", CCODE = "1", CDESCRIPTION = "Red" }));
            _Host.Data("SaveStateMasterDetails", new modStateMaster { CSTATECODE = "MH", CSTATENAME = "Maharashtra" });
            Assert.NotEmpty(_Host.Table("getStateMasterDetails").Select("CSTATECODE = 'MH'"));
            // The state is saved first, and the cess read answers the state name joined back from
            // it.
            _Host.Data("SaveStatewiseCessDetails", new modStatewiseCess { CSTATECODE = "MH", DFROMDATE = new DateTime(2026, 4, 1), NCESSPERCENT = 1 });
            Assert.Equal("Maharashtra", _Host.Table("getStatewiseCessDetails").Rows[0]["CSTATENAME"]);
            _Host.Data("SaveStampDutyCharges", new modStampDutyCharges { CSTATECODE = "MH", DFROMDATE = new DateTime(2026, 4, 1), NRATE = 0.015 });
            Assert.Equal(0.015, _Host.Table("getStampDutyCharges").Rows[0]["NRATE"]);
            // A state code missing from the state table is refused with the column, the code and
            // the table in the message.
            Assert.Equal("CSTATECODE XX does not exist in State", _Host.Refusal("SaveStampDutyCharges", new modStampDutyCharges { CSTATECODE = "XX" }));
        }

        [Fact]
        public void StaticDataMenusAndUserSettingsAreRead()
        {
            Assert.NotEmpty(_Host.Table("GetAllMenu").Select("CMENUNAME = 'Client Master'"));
            Assert.Equal("12000000", _Host.Table("GetSelectedCompanyDetails", new modCompany { CCOMPANYCODE = "CYL" }).Rows[0]["CDPID"]);
            // A package size of 1 on the first package limits the answer to exactly one row.
            Assert.Single(_Host.Table("getRecords", new Package { NPACKAGENO = 0, NPACKAGESIZE = 1 }).Rows);
            Assert.NotEmpty(((DataTable)_Host.Data("GetBranchCode")).Select("CBRANCHCODE = 'HO'"));
            Assert.True(((DataTable)_Host.Data("GetFamilyCode", "HO")).Columns.Contains("CFAMILYNAME"));
            Assert.NotEmpty(_Host.Table("GetBranches").Rows);
            Assert.True(_Host.Table("GetFamily").Columns.Contains("CBRANCHCODE"));
            Assert.Equal(3, _Host.Table("getDispatchMode").Rows.Count);
            // DataLock is written directly with SQL, and the stored text must come back as a
            // DateTime with no time of day.
            _Host.Sql("INSERT OR REPLACE INTO DataLock VALUES ('Instruction', '2026-03-31 00:00:00')");
            Assert.Equal(new DateTime(2026, 3, 31), _Host.Table("getExecutionDateLock").Rows[0]["DLOCKEDUPTO"]);
            _Host.Data("SaveSetAutoMail", new modSetAutoMail { CCLIENTBOID = BOID, CBILL = "Y" });
            // Saving the auto-mail setting with CBILL Y is what puts the client in the list for
            // ReportName.Bill.
            Assert.NotEmpty(_Host.Table("getUDSClients", new Package { NPACKAGESIZE = 100 }, ReportName.Bill).Select("CCLIENTBOID = '" + BOID + "'"));
            _Host.Data("UserConfig", new modUserConfig { CTHEME = "Dark" });
            Assert.Equal("Dark", _Host.Table("getUserConfigDetails").Rows[0]["CTHEME"]);
            Assert.Equal("kiran@localhost", _Host.Data("getemaiID", BOID));
            Assert.Single(_Host.Table("gettetingRecords", "1").Rows);
            // A slip book inward of two books of five slips each, from book 950, is saved before
            // gettetingRecords1 is read.
            _Host.Data("InsertUpdateSlipbookInward", new Model.Masters.Slipbook.modSlipbookInward { CSLIPBOOKTAG = "DIS", CPREFIX = "S", NSTARTBOOKNO = 950, NNOOFBOOKS = 2, NSLIPSPERBOOK = 5, NSTARTSLIPNO = 1 });
            Assert.Single(_Host.Table("gettetingRecords1", "1").Rows);
        }

        [Fact]
        public void RolesArePerMenuAndPANsCheckedAgainstTheDebarred()
        {
            // Rights are looked up per menu name; for Client Master the admin's CADD is Y.
            Assert.Equal("Y", _Host.Table("CheckRoleOfUser", "Client Master").Rows[0]["CADD"]);
            // A menu the user has no rights on faults instead of answering an empty table.
            Assert.Equal("admin has no rights on Payroll", _Host.Refusal("CheckRoleOfUser", "Payroll"));
            Assert.Equal(BOID, _Host.Table("FillClientPan", "PQRST1234U", "").Rows[0]["CCLIENTBOID"]);
            _Host.Data("ConfigurationDebaredMaster", new modDebarredMaster { CPAN = "DEBAR1234D", CNAME = "X", CORDERNO = "WTM/1" });
            // Once the PAN is saved as debarred, looking it up faults with the order number in the
            // message.
            Assert.Equal("PAN DEBAR1234D is debarred by order WTM/1", _Host.Refusal("FillClientPan", "DEBAR1234D", ""));
            _Host.Data("InsertDailyHits", "Masters", "Client Master", "admin");
            // The hit logged above must appear in getData for today's date; Run is used because
            // getData is on UtilityService.
            Assert.NotEmpty(((DataTable)_Host.Run(typeof(UtilityService), "getData", DateTime.Today)[0]).Select("CMENUNAME = 'Client Master'"));
        }

        [Fact]
        public void SignaturesAreScannedSavedAndDocumentsReceived()
        {
            Assert.NotEmpty(_Host.Table("getPendingSigntureClients").Select("CCLIENTBOID = '" + BOID + "'"));
            // Saving answers a message naming the client, and both the rescan and signature reads
            // then give back the same one-byte signature.
            Assert.Equal("Signature saved for " + BOID, _Host.Data("SetClientSignature", new modScanControl { CCLIENTBOID = BOID, PSIGNATURE = new byte[] { 7 } }));
            Assert.Equal(new byte[] { 7 }, _Host.Table("getReScanClientDetails", BOID).Rows[0]["PSIGNATURE"]);
            Assert.Equal(new byte[] { 7 }, _Host.Table("getSignature", BOID, "").Rows[0]["PSIGNATURE"]);
            _Host.Data("setDocumentReceived", new modDocumentReceived { CCLIENTBOID = BOID, CHOLDER = "First", CDOCUMENTCODE = "1", DRECEIVEDDATE = DateTime.Today });
            Assert.Equal(DateTime.Today, _Host.Table("getDocumentReceived", BOID, "First").Select("CDOCUMENTCODE = '1'")[0]["DRECEIVEDDATE"]);

            // The scan call runs on a thread-pool task so the test can upload scan.jpg while it is
            // in flight; its answer is read only after the upload.
            Task<object> oScan = Task.Run(() => _Host.Data("getScanSignature", "scan.jpg"));
            var oImage = new MemoryStream();
            // A blank 2x2 bitmap saved as PNG is the uploaded file, posted as loginName and file
            // fields.
            new Bitmap(2, 2).Save(oImage, System.Drawing.Imaging.ImageFormat.Png);
            var oForm = new MultipartFormDataContent { { new StringContent("admin"), "loginName" }, { new ByteArrayContent(oImage.ToArray()), "file", "scan.jpg" } };
            _Host.Http.PostAsync(_Host.Url + "Handlers/TmpFileUpload.ashx", oForm).Wait();
            Assert.Equal(0xFF, ((byte[])oScan.Result)[0]);
        }

        [Fact]
        public void InstructionsAreVerifiedRejectedUnverifiedAndVerifiedAgain()
        {
            // Two entered instructions of 10 and 5 for INE1, and a holding of 100 free. The
            // holding row is inserted without column names, so its values follow the table's
            // column order.
            _Host.Sql("INSERT INTO Instruction (NINSTRUCTIONID, NINSTRUCTIONTYPE, CCLIENTBOID, CISINCODE, NQUANTITY) VALUES (9001, 1, '" + BOID + "', 'INE1', 10), (9002, 1, '" + BOID + "', 'INE1', 5);"
                + "INSERT INTO Holding VALUES ('" + BOID + "', 'INE1', 100, 0, 0, NULL)");
            Assert.Equal(100.0, _Host.Table("GetHolding", BOID, "INE1").Rows[0]["NFREEBALANCE"]);
            var oFind = new modVerifyInstruction { CCLIENTBOID = BOID };
            // Both instructions are still entered, so the verify and reject lists each hold 2
            // rows.
            Assert.Equal(2, _Host.Table("GetVerify", oFind, 0).Rows.Count);
            Assert.Equal(2, _Host.Table("GetReject", oFind, 0).Rows.Count);
            Assert.Equal("1 instructions verified", _Host.Data("GetVInstructionResult", new modVerifyInstruction { INSTRUCTIONIDS = new List<long> { 9001 } }));
            // Verifying 9001 a second time faults because it is no longer in the entered state.
            Assert.Equal("None of the instructions chosen is entered", _Host.Refusal("GetVInstructionResult", new modVerifyInstruction { INSTRUCTIONIDS = new List<long> { 9001 } }));
            // A rejection code missing from the rejection master is refused; SIG is configured
            // next, and the same rejection then goes through.
            Assert.StartsWith("A rejection code", _Host.Refusal("GetRejInstructionResult", new modVerifyInstruction { INSTRUCTIONIDS = new List<long> { 9002 }, CREJECTIONCODE = "NONE" }));
            _Host.Data("ConfigRejectionMaster", new modRejectionDetails { CREJECTIONCODE = "SIG", CREJECTIONREASON = "Signature differs" });
            Assert.Equal("1 instructions rejected", _Host.Data("GetRejInstructionResult", new modVerifyInstruction { INSTRUCTIONIDS = new List<long> { 9002 }, CREJECTIONCODE = "SIG" }));
            // A batch number set directly takes 9001 out of the unverify list and makes
            // unverifying it fault; clearing it brings it back.
            _Host.Sql("UPDATE Instruction SET NBATCHNO = 1 WHERE NINSTRUCTIONID = 9001");
            Assert.Empty(_Host.Table("GetUnVerify", oFind).Rows);
            Assert.Equal("None of the instructions chosen is verified", _Host.Refusal("GetUnVInstructionResult", new modVerifyInstruction { INSTRUCTIONIDS = new List<long> { 9001 } }));
            _Host.Sql("UPDATE Instruction SET NBATCHNO = NULL WHERE NINSTRUCTIONID = 9001");
            Assert.Single(_Host.Table("GetUnVerify", oFind).Rows);
            Assert.Equal("1 instructions unverified", _Host.Data("GetUnVInstructionResult", new modVerifyInstruction { INSTRUCTIONIDS = new List<long> { 9001 } }));
            // 9002 keeps the SIG code it was rejected with, which the re-verify list shows.
            Assert.Equal("SIG", _Host.Table("GetReVerify", oFind).Rows[0]["CREJECTIONCODE"]);
            _Host.Sql("UPDATE Instruction SET NBATCHNO = 2 WHERE NINSTRUCTIONID = 9002");
            // 9002 must have a batch number before it can be verified again.
            Assert.Equal("1 instructions verified again", _Host.Data("GetReVInstructionResult", new modVerifyInstruction { INSTRUCTIONIDS = new List<long> { 9002 } }));
            // Only 9002's quantity is off the free balance now: 100 - 5 = 95, since 9001 was
            // unverified.
            Assert.Equal(95.0, _Host.Table("GetHolding", BOID, "INE1").Rows[0]["NFREEBALANCE"]);
            Assert.Single(_Host.Table("GetUnVerify", oFind).Rows);
        }

        [Fact]
        public void GridLayoutsAreKeptPerUserWithADefault()
        {
            var oLayout = new GridControlLayoutSC { CKEY = "Clients", CLAYOUTNAME = "Wide", PLAYOUT = new byte[] { 1 } };
            // The third argument picks the action: Save, Default or Delete.
            _Host.Data("UpdateUserLayoutConfig", oLayout, "Save");
            Assert.Equal(new byte[] { 1 }, _Host.Data("GetUserLayoutConfig", oLayout));
            _Host.Data("UpdateUserLayoutConfig", oLayout, "Default");
            Assert.Equal("Y", _Host.Table("GetUserDefaultLayoutConfig", "Clients").Rows[0]["CDEFAULT"]);
            Assert.Equal(new byte[] { 1 }, _Host.Data("LoadDefaultLayout", "Clients"));
            // Clearing defaults for the key makes LoadDefaultLayout answer null, although the
            // layout itself stays until Delete.
            _Host.Data("ClearAllDefaultLayoutConfig", "Clients");
            Assert.Null(_Host.Data("LoadDefaultLayout", "Clients"));
            _Host.Data("UpdateUserLayoutConfig", oLayout, "Delete");
            // Once the layout is deleted, making it the default faults with a message naming it.
            Assert.Equal("There is no layout Wide", _Host.Refusal("UpdateUserLayoutConfig", oLayout, "Default"));
        }
    }
}
