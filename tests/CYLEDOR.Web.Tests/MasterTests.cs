/*
 * Drives the master-data operations of DataOperations through the injected SiteHost and checks
 * what comes back: plain values from Data, DataTables from Table, raw result arrays from Call or
 * Run, and the refusal message from Refusal when an operation rejects its input. The constructor
 * seeds one client before every test, so searches, verification and slip-book tests can count on
 * that BOID existing with its PAN, LD code and fees code. Some steps go to the host's database
 * directly through Sql, and some read or write files under the host's Site folder (Error, dbfiles,
 * Downloads, run/mail.log). Rows written by one test stay in the database for the others, so each
 * slip-book test inwards its own book and slip range (101, 201, 401).
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using CYLEDOR.Web.Services;
using Model.Files;
using Model.Masters;
using Model.Masters.Slipbook;
using Model.Masters.ViewDetails;
using Model.Settings;
using Model.User;
using Xunit;
using Action = Model.Settings.Action;

namespace CYLEDOR.Web.Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, so these tests never touch the
    /// shared site at the same time.
    /// </summary>
    [Collection("Site")]
    public class MasterTests
    {
        /// <summary>
        /// Sixteen digits, the length that ClientMasterConfiguration demands in
        /// MasterSavesRefuseWhatBreaksTheirRules.
        /// </summary>
        private const string BOID = "1200000000000001";
        private readonly SiteHost _Host;

        /// <summary>
        /// xUnit builds a new instance for each test, so this constructor runs once per test and
        /// saves the same client again each time.
        /// </summary>
        public MasterTests(SiteHost vHost)
        {
            _Host = vHost;
            // Other tests search on these values: the name fragment, the PAN prefix, LD1, R1 and
            // fees code F1 must stay as they are.
            _Host.Client(new modClientMaster { CCLIENTBOID = BOID, CINTERNALREFNO = "R1", CCLIENTNAME = "Asha Rao", CPAN = "ABCDE1234F", CLDCODE = "LD1", CFEESCODE = "F1" });
        }

        [Fact]
        public void LoginRefusesEachWrongDetailAndEndsAtTheLicence()
        {
            // Puts the password on the user that the host builds and passes the company as
            // serialized bytes; element 2 of the array that getCheckLogin returns holds the error
            // text.
            string LoginError(string vCompany, string vLogin, string vPassword)
            {
                modUsers oUser = _Host.User(vLogin);
                oUser.Password = vPassword;
                return (string)_Host.Call(typeof(DataOperations), "getCheckLogin", oUser, _Host.Token(vLogin), SiteHost.Bytes(new modCompany { CCOMPANYCODE = vCompany }), null)[2];
            }
            // The four calls each change one detail, so the first check that fails gives the
            // message: company, then user, then password, then licence.
            Assert.Equal("Company XYZ does not exist", LoginError("XYZ", "admin", "admin"));
            Assert.Equal("User nobody does not exist", LoginError("CYL", "nobody", "admin"));
            Assert.Equal("Wrong password", LoginError("CYL", "admin", "wrong"));
            Assert.Equal("No licence is registered for DP 12000000", LoginError("CYL", "admin", "admin"));
            // A two-byte blob fills the licence row, so the failure moves from "not registered" to
            // "cannot be verified".
            _Host.Sql("INSERT INTO License (CDPID, PLICENSE) VALUES ('12000000', x'0102')");
            Assert.Equal("The licence of DP 12000000 cannot be verified", LoginError("CYL", "admin", "admin"));
            // Empties the License table again so that later logins see the same state as before
            // this test.
            _Host.Sql("DELETE FROM License");
        }

        [Fact]
        public void SettingsUserAndLogoAreReadAndTheLastErrorLogIsMailed()
        {
            // Stores the database folder and the SMTP host together, and the next line reads the
            // SMTP host back.
            _Host.Data("SetAppConfigdetails", new modUsers { DBFileDirectory = "/srv/dbfiles/" }, new modSMTPSettings { CSMTPHOST = "mail.local" });
            Assert.Equal("mail.local", _Host.Table("getAppConfigDetails").Rows[0]["CSMTPHOST"]);
            Directory.CreateDirectory(_Host.Site + "Error");
            // The file is named for the day before the LoginTime set below, and
            // getDefaultDBLocation is expected to mail it.
            File.WriteAllText(_Host.Site + "Error/09-Mar-2026.txt", "an error of the day before");
            modUsers oUser = _Host.User("admin");
            oUser.LoginTime = new DateTime(2026, 3, 10);
            // Element 0 is a zip holder whose bytes deserialize to a DataTable that carries the
            // folder saved above.
            var oAnswer = (modZipClass)_Host.Call(typeof(DataOperations), "getDefaultDBLocation", oUser, _Host.Token("admin"))[0];
            Assert.Equal("/srv/dbfiles/", ((DataTable)Serialization.Server.Deserialize(oAnswer.ZipFileBytes)).Rows[0]["DBFileDirectory"]);
            // Polls the mail log up to 50 times at 200 ms, about ten seconds, because the mail can
            // be written after the call has already returned.
            for (int i = 0; i < 50 && !File.ReadAllText(_Host.Site + "run/mail.log").Contains("an error of the day before"); i++) Thread.Sleep(200);
            Assert.Contains("Subject: SELVOTEC Error File", File.ReadAllText(_Host.Site + "run/mail.log"));
            Assert.Equal("Administrator", _Host.Table("GetUserAuthenticated").Rows[0]["CUSERNAME"]);
            // JPEG start bytes put in every company row; GetLogo must write exactly these three
            // bytes to Downloads/Logo.jpg.
            _Host.Sql("UPDATE Company SET PLOGO = x'FFD8FF'");
            _Host.Data("GetLogo");
            Assert.Equal(new byte[] { 0xFF, 0xD8, 0xFF }, File.ReadAllBytes(_Host.Site + "Downloads/Logo.jpg"));
        }

        [Fact]
        public void ClientsAreSavedAndFoundByTheirValues()
        {
            // LIKE with "sha R" matches the middle of the seeded name, so the value is matched as
            // a substring and not only as a prefix.
            DataTable dt = _Host.Table("GetClientMaster", 0, "CCLIENTNAME", "LIKE", "sha R", false, false);
            Assert.Equal(BOID, dt.Rows[0]["CCLIENTBOID"]);
            // getExcel returns a file name under Downloads, and the export must contain the BOID.
            Assert.Contains(BOID, File.ReadAllText(_Host.Site + "Downloads/" + _Host.Data("getExcel", BOID)));
            Assert.Equal("Asha Rao", _Host.Table("getSearchClient", "CCLIENTNAME", "Asha").Rows[0]["CCLIENTNAME"]);
            Assert.NotEmpty(_Host.Table("getCBOComOperList").Rows);
            // "ABCDE1234" is the seeded PAN without its last letter, yet it still finds the client
            // in branch HO.
            Assert.Equal(BOID, _Host.Table("GetClientInfo", new modClientInformation { CPAN = "ABCDE1234", CBRANCHCODE = "HO" }, null).Rows[0]["CCLIENTBOID"]);
            Assert.Equal(BOID, _Host.Table("getSearchBOIDByLDcodePAN", "LD1", "LD").Rows[0]["CCLIENTBOID"]);
            Assert.Equal("F1", _Host.Table("getClientFeesCode", BOID).Rows[0]["CFEESCODE"]);
        }

        [Fact]
        public void AccountsListedInAFileAreVerifiedAndUnverified()
        {
            Assert.Equal("R1", _Host.Table("GetClientOtherDetails", "R1").Rows[0]["CINTERNALREFNO"]);
            // The file sits in the dbfiles folder and lists one BOID per line; the operations
            // below receive only its name.
            File.WriteAllText(_Host.Site + "dbfiles/verify.txt", BOID + "\n");
            Assert.Equal("1 of 1 accounts verified", _Host.Data("GetVerifyResult", "verify.txt"));
            // After verifying, the client has left the pending list of HO and shows up in the list
            // that can be unverified.
            Assert.Empty(_Host.Table("GetBoVerifyDetails", "HO").Select("CCLIENTBOID = '" + BOID + "'"));
            Assert.NotEmpty(_Host.Table("GetBoUnVerifyDetails").Select("CCLIENTBOID = '" + BOID + "'"));
            // Unverifying the same file reverses the step above, so these calls must keep this
            // order.
            Assert.Equal("1 of 1 accounts unverified", _Host.Data("GetUnVerifyResult", "verify.txt"));
        }

        [Fact]
        public void BranchesAreAddedModifiedAndDeleted()
        {
            _Host.Data("BranchMasterConfiguration", new modBranch { CBRANCHCODE = "B1", CBRANCHNAME = "Andheri" });
            // Only the Action value separates a modify from the first save, which leaves Action at
            // its default.
            _Host.Data("BranchMasterConfiguration", new modBranch { CBRANCHCODE = "B1", CBRANCHNAME = "Andheri East", Action = Action.Modify });
            Assert.Single(_Host.Table("GetBranchMasterDetails", 0, "CBRANCHNAME", "=", "Andheri East").Rows);
            // A delete needs only the code; the next lookup proves that the row has gone.
            _Host.Data("BranchMasterConfiguration", new modBranch { CBRANCHCODE = "B1", Action = Action.Delete });
            Assert.Empty(_Host.Table("GetBranchMasterDetails", 0, "CBRANCHCODE", "=", "B1").Rows);
        }

        [Fact]
        public void MasterSavesRefuseWhatBreaksTheirRules()
        {
            // Each line breaks one rule: a duplicate code on add, a missing code on modify, a
            // missing name, an unknown zonal code, and a branch that still has clients.
            Assert.Equal("CBRANCHCODE HO already exists", _Host.Refusal("BranchMasterConfiguration", new modBranch { CBRANCHCODE = "HO", CBRANCHNAME = "X" }));
            Assert.Equal("CBRANCHCODE B9 does not exist", _Host.Refusal("BranchMasterConfiguration", new modBranch { CBRANCHCODE = "B9", CBRANCHNAME = "X", Action = Action.Modify }));
            Assert.Equal("CBRANCHNAME is required", _Host.Refusal("BranchMasterConfiguration", new modBranch { CBRANCHCODE = "B8" }));
            Assert.Equal("CZONALCODE Z9 does not exist in Zonal", _Host.Refusal("BranchMasterConfiguration", new modBranch { CBRANCHCODE = "B8", CBRANCHNAME = "X", CZONALCODE = "Z9" }));
            Assert.Equal("Branch HO has clients and cannot be deleted", _Host.Refusal("BranchMasterConfiguration", new modBranch { CBRANCHCODE = "HO", Action = Action.Delete }));
            // "; DROP" is passed where the operator goes, and the message names both the column
            // and the operator that were refused.
            Assert.Equal("Cannot search Branch by CBRANCHNAME ; DROP", _Host.Refusal("GetBranchMasterDetails", 0, "CBRANCHNAME", "; DROP", "x"));
            // The client carries no BOID, so the length rule rejects it before anything else is
            // checked.
            Assert.Equal("A BOID has 16 digits", _Host.Refusal("ClientMasterConfiguration", new modClientMaster { CCLIENTNAME = "X", CBRANCHCODE = "HO" }));
        }

        [Fact]
        public void FamiliesAndSubFamiliesBelongToTheirBranch()
        {
            _Host.Data("FamilyMasterConfiguration", new modFamilyMaster { CFAMILYCODE = "F1", CFAMILYNAME = "Rao", CBRANCHCODE = "HO" });
            Assert.Equal("Rao", _Host.Table("GetFamilyMasterDetails", 0, "CFAMILYCODE", "=", "F1").Rows[0]["CFAMILYNAME"]);
            // The family F1 saved above is saved before this subfamily, which names it.
            _Host.Data("SubFamilyMasterConfiguration", new modSubFamilyMaster { CSUBFAMILYCODE = "S1", CSUBFAMILYNAME = "Rao Jr", CFAMILYCODE = "F1", CBRANCHCODE = "HO" });
            Assert.Equal("S1", _Host.Table("GetSubFamilyMaster", "HO").Rows[0]["CSUBFAMILYCODE"]);
        }

        [Fact]
        public void RegionsZonesCouriersAndVoucherSeriesAreListedAsSaved()
        {
            _Host.Data("ZonalMasterConfiguration", new modZonalMaster { CZONALCODE = "N", CZONALNAME = "North" });
            Assert.NotEmpty(_Host.Table("GetZonalMaster").Select("CZONALNAME = 'North'"));
            _Host.Data("RegionMasterConfiguration", new modRegionMaster { CREGIONCODE = "E", CREGIONNAME = "East" });
            Assert.NotEmpty(_Host.Table("GetRegionMaster").Select("CREGIONNAME = 'East'"));
            _Host.Data("CourierMasterConfiguration", new modCourierMaster { CCOURIERCODE = "C1", CCOURIERNAME = "Swift" });
            Assert.Contains((List<modCourierMaster>)_Host.Data("GetCourierMaster"), c => c.CCOURIERNAME == "Swift");
            _Host.Data("VoucherSeriesConfiguration", new modVoucherSeries { CVOUCHERTYPE = "Contra", CPREFIX = "RC" });
            Assert.NotEmpty(_Host.Table("GetVoucherSeriesDetails").Select("CPREFIX = 'RC'"));
        }

        [Fact]
        public void GeneralAccountsAreNumberedAndKeepTheirCodeUnique()
        {
            // An empty first argument adds a new account; the entry code that this save assigns is
            // read back so that the second call updates the same row.
            _Host.Data("GeneralAccountsConfiguration", "", "BANK1", "HDFC Bank", "G1", "HO", "", "LD9");
            string vEntryCode = _Host.Table("GetGeneralAccounts").Select("CACCOUNTCODE = 'BANK1'")[0]["NENTRYCODE"].ToString();
            _Host.Data("GeneralAccountsConfiguration", vEntryCode, "BANK1", "HDFC Bank Ltd", "G1", "HO", "", "LD9");
            Assert.NotEmpty(_Host.Table("GetGeneralAccounts").Select("CACCOUNTNAME = 'HDFC Bank Ltd'"));
            // A new entry (empty entry code) reusing BANK1 is refused, though an update under its
            // own entry code was allowed.
            Assert.Equal("Account code BANK1 already exists", _Host.Refusal("GeneralAccountsConfiguration", "", "BANK1", "Other", "G1", "HO", "", ""));
        }

        [Fact]
        public void HolidaysAreListedByFinancialYearOnceADate()
        {
            // Holidays are keyed by financial year; the second save of the same date is refused,
            // and the message prints the date as day, month abbreviation and year.
            _Host.Data("HolidayMasterConfiguration", "", "2026-2027", new DateTime(2027, 1, 26), "Republic Day");
            Assert.Equal(new DateTime(2027, 1, 26), ((List<modHolidayMaster>)_Host.Data("GetHolidayMaster", "2026-2027")).Single().DHOLIDAYDATE);
            Assert.Equal("26-Jan-2027 is already a holiday", _Host.Refusal("HolidayMasterConfiguration", "", "2026-2027", new DateTime(2027, 1, 26), "Again"));
        }

        [Fact]
        public void RemissiersAndTheirSchemesAreSaved()
        {
            // Run returns an array; element 1 carries the save message.
            Assert.Equal("Scheme SC1 saved successfully", _Host.Run(typeof(DataOperations), "setRemissierSchemeDetail",
                new modRemissierSchemeDetail { CSCHEMECODE = "SC1", CFEESCODE = "F1", NSHAREPERCENT = 25, CDEFAULT = "Y" })[1]);
            // NSHAREPERCENT comes back as a double, so the expected value is 25.0 and not the int
            // 25.
            Assert.Equal(25.0, _Host.Table("getRemissierChargesDetail", "F1").Rows[0]["NSHAREPERCENT"]);
            Assert.Equal("SC1", _Host.Table("getDefaultRemissierSchemeDetail").Rows[0]["CSCHEMECODE"]);
            Assert.NotEmpty(_Host.Table("getRemissierSchemeDetail").Rows);
            // A share of 120 percent with one-letter codes is refused; only the start of the
            // message is fixed.
            Assert.StartsWith("A scheme code", _Host.Refusal("setRemissierSchemeDetail", new modRemissierSchemeDetail { CSCHEMECODE = "S", CFEESCODE = "F", NSHAREPERCENT = 120 }));
            _Host.Data("SetRemissierMaster", new modRemissierMaster { CREMISSIERCODE = "RM1", CREMISSIERNAME = "Kumar", CSCHEMECODE = "SC1" });
            Assert.Contains((List<modRemissier>)_Host.Data("GetRemissierMaster"), r => r.CREMISSIERNAME == "Kumar");
        }

        [Fact]
        public void ImportedMastersAreSearchedByTheirValues()
        {
            // Writes straight into the imported master tables, since these masters have no save
            // operation to go through.
            _Host.Sql("INSERT INTO BP VALUES ('IN300001', 'Clearing Corp', 'CC', '11', 'Active'); INSERT INTO Bank (CBANKCODE, CBANKNAME) VALUES ('400240002', 'HDFC Bank');"
                + "INSERT INTO RTA (CRTACODE, CRTANAME, DUPDATEDON) VALUES ('RT1', 'Link Intime', '2026-05-01 00:00:00'); INSERT INTO BannedPoor VALUES ('INE000A01011', 'Alpha', 'Banned', NULL);"
                + "INSERT INTO ISIN (CISINCODE, CISINNAME, NRATE, CRTACODE) VALUES ('INE000A01011', 'Alpha Ltd', 12.5, 'RT1'); INSERT INTO Settlement (CMARKETTYPE, CSETTLEMENTNO) VALUES ('NR', '2026101');");
            Assert.Equal("IN300001", _Host.Table("getAllBPDetail", new modBp { CBPNAME = "Clearing" }).Rows[0]["CBPID"]);
            Assert.Equal("HDFC Bank", _Host.Table("getAllBankDetail").Rows[0]["CBANKNAME"]);
            Assert.Equal("Banned", ((List<modBannedPoorDetails>)_Host.Data("getBAnnedPoorDetails")).Single().CTYPE);
            Assert.Equal("Alpha Ltd", _Host.Table("getAllISINDetail", new modISINMaster { CRTACODE = "RT1" }).Rows[0]["CISINNAME"]);
            // An unknown ISIN gives a refusal, not an empty result.
            Assert.Equal("ISIN INE9 does not exist", _Host.Refusal("getISINDetail", new modISINMaster { CISINCODE = "INE9" }));
            Assert.Equal("Alpha Ltd", _Host.Table("getAllCDSLISINDetail", new modCDSLISINMaster { CISINNAME = "Alpha" }).Rows[0]["CISINNAME"]);
            Assert.Equal("RT1", ((modCDSLISINMaster)_Host.Data("getCDSLISINDetail", new modCDSLISINMaster { CISINCODE = "INE000A01011" })).CRTACODE);
            Assert.Equal("2026101", _Host.Table("getAllSettlementDetail", new modSettlementMaster { CMARKETTYPE = "NR" }).Rows[0]["CSETTLEMENTNO"]);
            Assert.Equal("Link Intime", _Host.Table("getAllRTADetail", new modRTAMaster { CRTANAME = "Link" }).Rows[0]["CRTANAME"]);
            Assert.Equal("INE000A01011", _Host.Table("getRTADetail", new modRTAMaster { CRTACODE = "RT1" }).Rows[0]["CISINCODE"]);
            // The window of dates passed here must contain the RTA's DUPDATEDON for its one row to
            // be returned.
            Assert.Single(_Host.Table("getRTAMaster", "RT1", "Intime", new DateTime(2026, 4, 1), new DateTime(2026, 6, 1)).Rows);
        }

        [Fact]
        public void POAHoldersAreSavedWithTheirSignatories()
        {
            // Signature bytes travel with the POA and come back unchanged from getSinatureDetail.
            var oPOA = new modPOAMasterCorporate { CPOAID = "1200000000001234", CPOANAME = "Acme", CPOATYPE = "DDPI", CSIGNATORYNAME = "Mehta", PSIGNATURE = new byte[] { 1, 2 } };
            _Host.Data("SavePOAMasterCorporate", oPOA);
            Assert.Equal("Acme", _Host.Table("getAllPOADetails", new modPOAMasterCorporate { CPOAID = "1200000000001234", CPOATYPE = "DDPI" }).Rows[0]["CPOANAME"]);
            Assert.Equal("DDPI", ((modPOAMasterCorporate)_Host.Data("getPOADetails", oPOA)).CPOATYPE);
            Assert.Equal(new byte[] { 1, 2 }, ((List<modPOAMasterCorporate>)_Host.Data("getSinatureDetail", oPOA)).Single().PSIGNATURE);
            oPOA.DVALIDFROM = new DateTime(2027, 1, 1);
            // Valid-to now comes before valid-from, and the same save is refused.
            oPOA.DVALIDTO = new DateTime(2026, 1, 1);
            Assert.StartsWith("The POA/DDPI is valid to a date before", _Host.Refusal("SavePOAMasterCorporate", oPOA));
        }

        [Fact]
        public void SlipBooksAreInwardedOnceARange()
        {
            // Two books from 101 with 20 slips each from 5001: book 101 holds 5001–5020 and book
            // 102 holds 5021–5040.
            var oInward = new modSlipbookInward { CSLIPBOOKTAG = "DIS", CPREFIX = "A", NSTARTBOOKNO = 101, NNOOFBOOKS = 2, NSLIPSPERBOOK = 20, NSTARTSLIPNO = 5001 };
            Assert.Equal("2 books inwarded successfully", _Host.Data("InsertUpdateSlipbookInward", oInward));
            // 5040 is the last slip of book 102: 5001 + 2 × 20 − 1.
            Assert.Equal(5040L, _Host.Table("getAllSlipBookRecords").Select("NBOOKNO = 102")[0]["NENDSLIPNO"]);
            // Slip 5025 lies in 5021–5040, so the lookup finds book 102.
            Assert.Equal(102L, _Host.Table("getSlipbookDetails", "DIS", 5025L, "A").Rows[0]["NBOOKNO"]);
            // The book numbers move to 150–151 but the slips are still 5001–5040, so the overlap
            // in the slip range alone is enough for a refusal.
            oInward.NSTARTBOOKNO = 150;
            Assert.StartsWith("Books 150 to 151 or slips 5001 to 5040", _Host.Refusal("InsertUpdateSlipbookInward", oInward));
        }

        [Fact]
        public void SlipBooksAreAssignedOnceToActiveAccountsThenVerified()
        {
            // A single book 201 with ten slips, 6001–6010.
            _Host.Data("InsertUpdateSlipbookInward", new modSlipbookInward { CSLIPBOOKTAG = "DIS", NSTARTBOOKNO = 201, NNOOFBOOKS = 1, NSLIPSPERBOOK = 10, NSTARTSLIPNO = 6001 });
            Assert.NotEmpty(_Host.Table("getBookNoHelp", "DIS", null).Select("NBOOKNO = 201"));
            Assert.Equal("Book 201 assigned to " + BOID, _Host.Data("SaveAssignAllSlipBookRecords", new modAssignSlip { CCLIENTBOID = BOID, NBOOKNO = 201, DASSIGNDATE = DateTime.Today }));
            Assert.Equal("Active", _Host.Run(typeof(DataOperations), "getAssignAllSlipBookRecords", BOID, "DIS")[1]);
            // getBookDetails lists one row per slip, so ten.
            Assert.Equal(10, _Host.Table("getBookDetails", 201L, "DIS", null).Rows.Count);
            // Once assigned, the book has left the inwarded state, so assigning it again is
            // refused as "not inwarded".
            Assert.StartsWith("Book 201 is not inwarded", _Host.Refusal("SaveAssignAllSlipBookRecords", new modAssignSlip { CCLIENTBOID = BOID, NBOOKNO = 201 }));
            Assert.NotEmpty(_Host.Table("getVerifyBooks", DateTime.Today, DateTime.Today).Select("NBOOKNO = 201"));
            Assert.Equal("Book 201 verified", _Host.Data("SaveVerifyBook", new modVerifySlipBook { NBOOKNO = 201 }));
            // Verifying moves the book on from "assigned", so a second verify is refused.
            Assert.StartsWith("Book 201 is not assigned", _Host.Refusal("SaveVerifyBook", new modVerifySlipBook { NBOOKNO = 201 }));
            _Host.Data("ClientMasterConfiguration", new modClientMaster { CCLIENTBOID = "1200000000000010", CCLIENTNAME = "X", CBRANCHCODE = "HO", CACCOUNTSTATUS = "Closed" });
            // Book 202 was never inwarded, yet the refusal names the closed account, so account
            // status is checked before the book.
            Assert.Equal("Account 1200000000000010 is not active", _Host.Refusal("SaveAssignAllSlipBookRecords", new modAssignSlip { CCLIENTBOID = "1200000000000010", NBOOKNO = 202 }));
        }

        [Fact]
        public void UnusedSlipsOfTheAccountAreStoppedThenViewedAndDestroyed()
        {
            // Book 401 holds slips 8001–8010 and is assigned to the seeded client.
            _Host.Data("InsertUpdateSlipbookInward", new modSlipbookInward { CSLIPBOOKTAG = "DIS", NSTARTBOOKNO = 401, NNOOFBOOKS = 1, NSLIPSPERBOOK = 10, NSTARTSLIPNO = 8001 });
            _Host.Data("SaveAssignAllSlipBookRecords", new modAssignSlip { CCLIENTBOID = BOID, NBOOKNO = 401 });
            Assert.Equal("Asha Rao", _Host.Data("ValidateClient", BOID));
            Assert.NotEmpty(_Host.Table("getDISReason").Select("CDESCRIPTION = 'Lost'"));
            var oStop = new modStopCheckBook { CCLIENTBOID = BOID, NBOOKNO = 401, NFROMSLIPNO = 8001, NTOSLIPNO = 8003, CREASON = "Lost" };
            // Stops slips 8001 to 8003, three in all.
            Assert.Equal("3 slips stopped", _Host.Data("SaveStopCheque", oStop));
            Assert.Equal(3, _Host.Table("getStopBooks", BOID).Select("CSTATUS = 'Stopped'").Length);
            // None of 8001–8003 is Unused any more, so the same stop is refused.
            Assert.StartsWith("Book 401 of " + BOID + " has no Unused", _Host.Refusal("SaveStopCheque", oStop));
            Assert.Equal("Stopped", _Host.Table("getAllDetails", new modSlipBookInfo { NSLIPNO = 8002 }).Rows[0]["CSTATUS"]);
            var oDestroy = new modDestroySlips { CCLIENTBOID = BOID, NBOOKNO = 401, NFROMSLIPNO = 8001, NTOSLIPNO = 8010, CREASON = "Closed" };
            // All ten slips qualify for destroying, the three stopped ones included.
            Assert.Equal(10, _Host.Table("getDestroySlips", oDestroy).Rows.Count);
            Assert.Equal("10 slips destroyed", _Host.Data("SaveDestroySlip", oDestroy));
            // Destroyed slips no longer qualify, so the same query comes back empty.
            Assert.Empty(_Host.Table("getDestroySlips", oDestroy).Rows);
        }
    }
}
