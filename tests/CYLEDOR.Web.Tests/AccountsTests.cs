/*
 * Runs UtilityService end to end through the shared SiteHost. Each Fact seeds data by service
 * calls, raw SQL or text files dropped into the site's dbfiles folder, then checks the returned
 * tables, count messages or refusal texts. Every test works with the client registered in the
 * constructor, whose PAN, LD code, email, mobile and opening date are the values later assertions
 * match. Files reach the services by bare name, so a test writes each file before the call that
 * reads it. Steps inside a Fact are ordered: later assertions depend on rows that earlier steps
 * created, changed or removed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using CYLEDOR.Web.Services;
using Model.Masters;
using Model.Masters.GeneralMaster;
using Model.Masters.POA;
using Model.Masters.SetupAccounts.BoAccounts;
using Model.Masters.ViewDetails;
using Model.Settings;
using Model.User;
using Model.Utility;
using Model.Utility.Addon;
using Model.Utility.AuditTrail;
using Model.Utility.Ld_Demat;
using Xunit;

namespace CYLEDOR.Web.Tests
{
    /// <summary>
    /// Classes in one xUnit collection never run in parallel and share one SiteHost fixture, so all
    /// these tests see one site and one database, and rows left by one test stay visible to the
    /// next.
    /// </summary>
    [Collection("Site")]
    public class AccountsTests
    {
        /// <summary>
        /// Account id used throughout this class; its ending and the L401 LD code differ from the
        /// accounts the billing tests use.
        /// </summary>
        private const string BOID = "1200000000000401";
        private readonly SiteHost _Host;

        public AccountsTests(SiteHost vHost)
        {
            _Host = vHost;
            // xUnit builds a new instance for each Fact, so this registration runs before every
            // test; the PAN, LD code L401, email, mobile and opening date set here are what later
            // assertions compare against.
            _Host.Client(new modClientMaster { CCLIENTBOID = BOID, CCLIENTNAME = "Ravi Rao", CPAN = "AAAAA1111A", CLDCODE = "L401", CEMAILID = "ravi@localhost", CMOBILENO = "9800000401", DOPENINGDATE = new DateTime(2026, 1, 1) });
        }

        [Fact]
        public void LedgerFilesArePostedAndDeletedByVoucherType()
        {
            // Record.Exception swallows whatever these setup calls throw, so the test goes on
            // whether or not the JV and Receipt series and the BANK2 account already exist on the
            // shared site.
            Record.Exception(() => _Host.Data("VoucherSeriesConfiguration", new modVoucherSeries { CVOUCHERTYPE = "JV", CPREFIX = "J" }));
            Record.Exception(() => _Host.Data("VoucherSeriesConfiguration", new modVoucherSeries { CVOUCHERTYPE = "Receipt", CPREFIX = "R" }));
            Record.Exception(() => _Host.Data("GeneralAccountsConfiguration", "", "BANK2", "Bank", "", "", "", ""));
            var oNote = new ImportDrCrNoteParam { CFILENAME = "notes.txt", CVOUCHERTYPE = "JV", DENTRYDATE = new DateTime(2027, 6, 1) };
            // Each line of an import file is account, amount, narration; the file sits in dbfiles
            // and the parameter names it by bare file name.
            File.WriteAllText(_Host.Site + "dbfiles/notes.txt", BOID + ",100,Debit note\n");
            // One well-formed line gives one imported note, and the JV series set above supplies
            // the J prefix that getCBSeries then reports.
            Assert.Equal("1 notes imported", _Host.Utility("setImportDrCrNote", oNote));
            Assert.Equal("J", _Host.UtilityTable("getCBSeries", "JV").Rows[0]["CPREFIX"]);
            File.WriteAllText(_Host.Site + "dbfiles/notes.txt", BOID + ",-30,Credit note\n9999,5,x\n");
            Assert.StartsWith("Line 2: there is no account 9999", _Host.Refusal(typeof(UtilityService), "setImportDrCrNote", oNote));
            // The bulk JV import of the same file does not refuse: item 0 of its result is a
            // two-row table against the two-line file, and item 1 is the line-2 message.
            object[] vJV = _Host.Run(typeof(UtilityService), "setBulkJVImport", oNote);
            Assert.Equal(2, ((DataTable)vJV[0]).Rows.Count);
            Assert.Equal("Line 2: there is no account 9999", vJV[1]);
            // The delete receives the same parameter object as the two imports and reports two
            // entries removed.
            Assert.Equal("2 entries deleted", _Host.Utility("setBulkJVDelete", oNote));
            File.WriteAllText(_Host.Site + "dbfiles/cash.txt", BOID + ",40,Cheque 11\n");
            Assert.Equal("1 entries imported", _Host.Utility("setBulkCashBankImport", new modBulkCashBankImportParam { CFILENAME = "cash.txt", CVOUCHERTYPE = "Receipt", CACCOUNTCODE = "BANK2", DENTRYDATE = new DateTime(2027, 6, 2) }));
            // A range from 2 June to 2 June still finds the entry dated that day, so both ends
            // count; CACCOUNTCODE is left null here and the entry is found all the same.
            Assert.Equal("1 entries deleted", _Host.Utility("deleteCashBankEntries", new modBulkCashBankEntriesDelete { CVOUCHERTYPE = "Receipt", DFROMDATE = new DateTime(2027, 6, 2), DTODATE = new DateTime(2027, 6, 2) }));
        }

        [Fact]
        public void InterestIsPostedOnDebitBalancesAndReported()
        {
            // Only NINTERESTRATE is filled in; the other company parameters go in as null.
            _Host.Utility("UpdateCompanyParameter", new modCompanyParameter { NINTERESTRATE = 18 });
            // The 1000 debit is dated the first day of the interest period below.
            _Host.Sql("INSERT INTO Ledger (CCLIENTBOID, DENTRYDATE, NDEBIT) VALUES ('" + BOID + "', '2028-01-01 00:00:00', 1000)");
            var oPeriod = new modInterestCalculationJV { DFROMDATE = new DateTime(2028, 1, 1), DTODATE = new DateTime(2028, 1, 10) };
            // 4.93 equals 1000 × 18 / 100 × 10 / 365 rounded to two places, a count that takes in
            // both 1 and 10 January; nine days would give 4.44.
            Assert.Equal(4.93, _Host.UtilityTable("saveInterestCalculation", oPeriod).Select("CCLIENTBOID = '" + BOID + "'")[0]["NDEBIT"]);
            // Posting is not repeated: the same period a second time is refused.
            Assert.StartsWith("Interest is already posted", _Host.Refusal(typeof(UtilityService), "saveInterestCalculation", oPeriod));
            Assert.NotEmpty(_Host.UtilityTable("getVoucherDetails").Rows);
            var oRow = new modDetailReport { CCLIENTBOID = BOID, DFROMDATE = new DateTime(2028, 1, 1), DTODATE = new DateTime(2028, 1, 31) };
            // The closing balance 1004.93 is the 1000 debit plus the 4.93 interest, so the
            // interest entry lands on the client's ledger within January.
            Assert.Equal(1004.93, _Host.UtilityTable("getDetailReportDetails", new modDetailReportparam { DFROMDATE = oRow.DFROMDATE, DTODATE = oRow.DTODATE }).Select("CCLIENTBOID = '" + BOID + "'")[0]["NCLOSING"]);
            // Zooming into the client's January ledger gives two rows: the seeded debit and the
            // posted interest.
            Assert.Equal(2, _Host.UtilityTable("getDetailReportZoomDetails", "Ledger", oRow).Rows.Count);
        }

        [Fact]
        public void LDAccountsHoldingsOutwardsAndBillsAreReconciled()
        {
            // With no firm inserted yet, the LD firm list comes back empty.
            Assert.Empty(_Host.UtilityTable("getLDFirmList", "").Rows);
            // The returned table is ignored; the check is only that the passed connection string
            // does not make another.db appear.
            _Host.UtilityTable("getLDFirmList", "Data Source=" + _Host.Site + "another.db");
            Assert.False(File.Exists(_Host.Site + "another.db"));
            // Seeds LD through its own file: firm F1, account L401 whose PAN differs from the
            // client's, an income account INC, an INE2 outward of 5 and an INE3 demat holding of
            // 9; in the main database it adds a 50 INE2 holding for the client and bill B7 of 75.
            _Host.Sql("ATTACH DATABASE '" + _Host.Site + "App_Data/ld.db' AS LD; INSERT INTO LD.Firm VALUES ('F1', 'Firm one'); INSERT INTO LD.Account VALUES ('F1', 'L401', 'Ravi Rao', 'AAAAA1111B', 'N'), ('F1', 'INC', 'Income', NULL, 'N');"
                + "INSERT INTO LD.Outward VALUES ('F1', 'L401', 'INE2', 5, NULL, 'N'); INSERT INTO LD.Demat VALUES ('F1', 'L401', 'INE3', 9, NULL);"
                + "INSERT INTO main.Holding VALUES ('" + BOID + "', 'INE2', 50, 0, 0, NULL); INSERT INTO main.Bill VALUES ('B7', '2027-05-31 00:00:00', NULL, NULL, '" + BOID + "', 75, 'N')");
            var oFirm = new ClientAccountVerificationParam { CFIRMNUMBER = "F1" };
            // The client's LD code L401 finds the F1 account, and the differing PAN is shown as
            // the status.
            Assert.Equal("PAN differs", _Host.UtilityTable("getClientAccountVerification", oFirm).Select("CCLIENTBOID = '" + BOID + "'")[0]["CSTATUS"]);
            // With that PAN difference, no account is counted as verified.
            Assert.Equal("0 accounts verified with LD firm F1", _Host.Utility("setClientAccountVerification", oFirm));
            // The search runs on DOPENINGDATE starting at the client's own opening date, so a row
            // on the lower bound is included.
            Assert.Single(_Host.UtilityTable("getPanPOAVerificationDetails", "DOPENINGDATE", new DateTime(2026, 1, 1), DateTime.Today, "F1", ReportName.PAN, "").Select("CCLIENTBOID = '" + BOID + "'"));
            // Each POA line is an LD account code and a flag.
            File.WriteAllText(_Host.Site + "dbfiles/poa.txt", "L401,Y\n");
            Assert.Equal("1 LD accounts updated", _Host.Utility("SavePOADetail", "F1", "poa.txt"));
            var oDemat = new LdDematUpdateparam { CFIRMNUMBER = "F1" };
            // Only the INE2 holding of 50 in the main database is missing from LD's demat table,
            // so one update row is offered.
            Assert.Single(_Host.UtilityTable("getLdDematUpdate", oDemat).Rows);
            Assert.Equal("1 holdings updated in LD", _Host.Utility("SetLDDematProcedure", oDemat));
            // After the update, the INE3 holding of 9 that exists only in LD is the single delete
            // candidate.
            Assert.Single(_Host.UtilityTable("getLdDematDelete", oDemat).Rows);
            Assert.Equal("1 holdings deleted from LD", _Host.Utility("SetLDDematDeleteProcedure", oDemat));
            // The INE2 outward of 5 seeded in LD is the only outward listed.
            Assert.Single(_Host.UtilityTable("getOutwardsDetails", "").Rows);
            // Each line names an LD account code and an ISIN; L401,INE2 matches that outward.
            File.WriteAllText(_Host.Site + "dbfiles/outward.txt", "L401,INE2\n");
            Assert.Equal("1 outwards restricted", _Host.Utility("SaveOutwardDetails", "outward.txt"));
            // Adds L401 under a second firm F2, so the same account code now exists in two firms.
            _Host.Sql("ATTACH DATABASE '" + _Host.Site + "App_Data/ld.db' AS LD; INSERT INTO LD.Account VALUES ('F2', 'L401', 'Ravi Rao', 'AAAAA1111B', 'N')");
            // Bill B7 still yields exactly one row even though L401 exists under both F1 and F2,
            // and that row carries the LD account name.
            Assert.Equal("Ravi Rao", Assert.Single(_Host.UtilityTable("getJVDetails", "").Select("CBILLNO = 'B7'"))["CLDACCOUNTNAME"]);
            // getLDAccountDetails returns a modFinancialTransferToLD rather than a table, looked
            // up by account code and firm.
            Assert.Equal("Income", ((modFinancialTransferToLD)_Host.Utility("getLDAccountDetails", "INC", "F1")).CACCOUNTNAME);
            // Bill B7 is the one bill transferred to F1 against INC, and the account status then
            // shows the transfer flag as Y.
            Assert.Equal("1 bills transferred to LD firm F1", _Host.Utility("SaveFinancialTransferDetailsToLD", new modFinancialTransferToLD { CFIRMNUMBER = "F1", CLDACCOUNTCODE = "INC" }));
            Assert.Equal("Y", _Host.UtilityTable("getAccountStatus").Rows[0]["CFINTRANSFER"]);
            // Grants the admin user firm F1; getUserOnLoad then shows it allowed.
            _Host.Utility("UpdateFirmSec", (new List<modFirmLevelSecurity> { new modFirmLevelSecurity { CFIRMNUMBER = "F1" } }), "admin");
            Assert.Equal("Y", _Host.UtilityTable("getUserOnLoad", "admin").Rows[0]["CALLOWED"]);
            Assert.Single(_Host.UtilityTable("getUserDetails", "admin").Rows);
        }

        [Fact]
        public void AuditTrailsShowWhatWasSavedByWhomAndWhen()
        {
            // The address saved with Action.Modify is the value the audit lookup below must
            // return.
            _Host.Data("ClientMasterConfiguration", new modClientMaster { CCLIENTBOID = BOID, CCLIENTNAME = "Ravi Rao", CBRANCHCODE = "HO", CCLIENTADDRESS1 = "12 MG Road", Action = Model.Settings.Action.Modify });
            DataTable dt = _Host.UtilityTable("getClientInfo", new modSummaryReportparam { CCLIENTBOID = BOID, DFROMDATE = DateTime.Today, DTODATE = DateTime.Today });
            // The test takes the last row of today's client info as this save, and turns its
            // modification time into yyyy-MM-dd HH:mm:ss text, the form getRowDetails receives as
            // its key.
            string vLast = ((DateTime)dt.Rows[dt.Rows.Count - 1]["DMODIFIEDDATE"]).ToString("yyyy-MM-dd HH:mm:ss");
            Assert.Equal("12 MG Road", _Host.UtilityTable("getRowDetails", BOID, vLast, "ClientMaster", "CCLIENTADDRESS1").Rows[0]["CCLIENTADDRESS1"]);
            _Host.Utility("InsertUpdateMenu", new modMenu { CLOGINNAME = "admin", CMENUCODE = "M03", CVIEW = "N" });
            // The change of CVIEW to N for menu M03 appears in today's rights-change report for
            // admin.
            Assert.Equal("N", _Host.UtilityTable("getUserRightsChangesDetails", new modUserRightChanges { CLOGINNAME = "admin", DFROMDATE = DateTime.Today, DTODATE = DateTime.Today }, false).Rows[0]["CVIEW"]);
            // With only 'adm' given, the user list still has rows.
            Assert.NotEmpty(_Host.UtilityTable("getUserList", new UserRightsDetailsParam { CLOGINNAME = "adm" }).Rows);
            Assert.NotEmpty(_Host.UtilityTable("getUserRightsDetails", new UserRightsDetailsParam { CLOGINNAME = "admin" }).Select("CMENUCODE = 'M03'"));
            _Host.Client(new modClientMaster { CCLIENTBOID = "1200000000000403", CCLIENTNAME = "Renamed" });
            // Request 401 carries reason code M, which the client audit reports as Marriage.
            _Host.Data("ConfigClientModification", new modClientModofication { NREQUESTNO = 401, CCLIENTBOID = "1200000000000403", CREASONCODE = "M" });
            Assert.Equal("Marriage", _Host.UtilityTable("getClientAudit", new modClientAuditTrail { CCLIENTBOID = "1200000000000403", DFROMDATE = DateTime.Today, DTODATE = DateTime.Today }).Rows[0]["CREASON"]);
            _Host.Data("SaveCharges", new modChargeMaster { CFEESCODE = "AUD", CCHARGECODE = "PLEDGE", NRATE = 20 });
            DataRow dr = _Host.UtilityTable("getFessRefreshDetails", new modChargesMasterAuditReport { CFEESCODE = "AUD" }, DateTime.Today, DateTime.Today).Rows[0];
            Assert.Equal(20.0, dr["NRATE"]);
            // NID is boxed as a long, and unboxing it straight to int would throw, so it is
            // unboxed to long and then narrowed; row details come back as field name and value
            // pairs, and the date goes in as yyyy-MM-dd text.
            Assert.Equal("PLEDGE", _Host.UtilityTable("getFeesRowDetails", "AUD", (int)(long)dr["NID"], DateTime.Today.ToString("yyyy-MM-dd")).Select("CFIELDNAME = 'CCHARGECODE'")[0]["CVALUE"]);
            _Host.Data("InsertDailyHits", "Utilities", "Audit", "admin");
            // Item 1 of the result is compared with the string "0" after one hit was logged for
            // admin today.
            Assert.NotEqual("0", _Host.Run(typeof(UtilityService), "getDailyHitDetails", new modDailyHitReportParam { DFROMDATE = DateTime.Today, DTODATE = DateTime.Today })[1]);
        }

        [Fact]
        public void ChargesAreAgreedPerCounterpartyAndPerAccount()
        {
            // Fees code SP with an OFFMKT charge of 25 is what the DP and client rates below refer
            // to.
            _Host.Data("SaveCharges", new modChargeMaster { CFEESCODE = "SP", CFEESDESCRIPTION = "Special", CCHARGECODE = "OFFMKT", NRATE = 25 });
            // A rate of 10 for DP 12088800 is saved, and the returned table lists that DP.
            Assert.NotEmpty(_Host.UtilityTable("SetSpecificDpClientCharges", new modSpecificDpClientCharges { CDPID = "12088800", CCHARGECODE = "OFFMKT", NRATE = 10 }).Select("CDPID = '12088800'"));
            // A charge code missing from the charge master is refused.
            Assert.Equal("There is no charge NONE", _Host.Refusal(typeof(UtilityService), "SetSpecificDpClientCharges", new modSpecificDpClientCharges { CDPID = "1", CCHARGECODE = "NONE", NRATE = 1 }));
            Assert.NotEmpty(_Host.UtilityTable("SetClientSpecificCharges", new modClientSpecificCharges { CCLIENTBOID = BOID, CFEESCODE = "SP", CCHARGECODE = "OFFMKT", NRATE = 5 }).Select("CCLIENTBOID = '" + BOID + "'"));
            // The charge must belong to the fees code given: AMC is not under SP, so it is
            // refused.
            Assert.Equal("Fees code SP has no charge AMC", _Host.Refusal(typeof(UtilityService), "SetClientSpecificCharges", new modClientSpecificCharges { CCLIENTBOID = BOID, CFEESCODE = "SP", CCHARGECODE = "AMC", NRATE = 5 }));
            Assert.NotEmpty(_Host.UtilityTable("getFeesCode").Select("CCHARGECODE = 'OFFMKT'"));
            // Each line is a fees code and its new description.
            File.WriteAllText(_Host.Site + "dbfiles/fees.txt", "SP,Special tariff\n");
            Assert.Equal("1 fees descriptions changed", _Host.Utility("SaveFeesDescription", "fees.txt"));
            Assert.NotEmpty(_Host.UtilityTable("getFeesDescriptionDetails").Select("CFEESDESCRIPTION = 'Special tariff'"));
        }

        [Fact]
        public void AccountsAreLabelledRectifiedImportedAndTransmitted()
        {
            // A label range from BOID to BOID includes that one account, so both ends are
            // inclusive.
            Assert.Equal("Ravi Rao", _Host.UtilityTable("getPrintLabelDetails", (new modPrintLabelParam { CFROMBOID = BOID, CTOBOID = BOID })).Rows[0]["CCLIENTNAME"]);
            _Host.Data("BranchMasterConfiguration", new modBranch { CBRANCHCODE = "B4", CBRANCHNAME = "Nagpur" });
            _Host.Data("FamilyMasterConfiguration", new modFamilyMaster { CFAMILYCODE = "F4", CFAMILYNAME = "Rao", CBRANCHCODE = "B4" });
            // Account ending 402 sits in branch HO while its family F4 belongs to branch B4, the
            // mismatch the report must list.
            _Host.Data("ClientMasterConfiguration", new modClientMaster { CCLIENTBOID = "1200000000000402", CCLIENTNAME = "Misplaced", CBRANCHCODE = "HO", CFAMILYCODE = "F4" });
            Assert.NotEmpty(_Host.UtilityTable("getBranchCodeMismatchDetails").Select("CCLIENTBOID = '1200000000000402'"));
            // After moving that account to B4, the table handed back has no rows.
            Assert.Empty(_Host.UtilityTable("RectifyBranchCodeMismatch", (new List<modBranchCodeMismatch> { new modBranchCodeMismatch { CCLIENTBOID = "1200000000000402", CBRANCHCODE = "B4" } })).Rows);
            _Host.Data("SavePOAMasterCorporate", new modPOAMasterCorporate { CPOAID = "POA4", CPOANAME = "Broker", CPOATYPE = "DDPI" });
            _Host.Data("SavePOAMaster", new modPOAMaster { CCLIENTBOID = BOID, CPOAID = "POA4" });
            // The new mapping of the client to POA4 is still unverified, so it is the single row
            // with CVERIFIED N.
            Assert.Single(_Host.UtilityTable("getClientSpicePOAVerification", new ClientSpicePOAVerificationParam { CPOAID = "POA4", CVERIFIED = "N" }).Rows);
            Assert.Equal("1 POA mappings updated", _Host.Utility("setClientSpicePOAVerification", new List<modClientSpicePOAVerification> { new modClientSpicePOAVerification { CCLIENTBOID = BOID, CPOAID = "POA4", CVERIFIED = "Y" } }));
            // A CAS charge dated March makes that year-month the first entry offered for its year.
            _Host.Sql("INSERT INTO CASCharge VALUES ('" + BOID + "', '2027-03-01 00:00:00', 20)");
            Assert.Equal("2027-03", _Host.UtilityTable("getCASMonth", new modCASMonthComboParam { NYEAR = 2027 }).Rows[0]["CMONTH"]);
            _Host.Data("SaveAMCCharges", new modAMCChargeMaster { CAMCCODE = "AMC4", NAMOUNT = 300 });
            File.WriteAllText(_Host.Site + "dbfiles/amc.txt", BOID + ",AMC4,2027-04-01\n" + BOID + ",NONE,2027-04-01\n");
            DataTable dt = _Host.UtilityTable("SaveAMCRecord", new modImportClientAMCRecord { CFILENAME = "amc.txt" });
            Assert.Equal(new object[] { "Imported", "No such AMC code" }, new[] { dt.Rows[0]["CSTATUS"], dt.Rows[1]["CSTATUS"] });
            _Host.Data("SaveUCCMaster", new List<Model.Files.modClientUCCDetails> { new Model.Files.modClientUCCDetails { CCLIENTBOID = BOID, CEXCHANGEID = "BSE", CUCC = "U401" } });
            // Request 402 changes the mobile, and ccm.txt then marks it Verified by request
            // number.
            _Host.Data("ConfigClientModification", new modClientModofication { NREQUESTNO = 402, CCLIENTBOID = BOID, CMOBILENO = "9800000499" });
            File.WriteAllText(_Host.Site + "dbfiles/ccm.txt", "402,Verified\n");
            _Host.Data("SaveBoModifyVerifyReject", "ccm.txt");
            // Today's transmit list shows request 402 with the UCC saved for BSE.
            Assert.Equal("U401", _Host.UtilityTable("GetCCMMasterDetails", new modCCMClientModTransmitDetails { DFROMDATE = DateTime.Today, DTODATE = DateTime.Today }).Select("NREQUESTNO = 402")[0]["CUCC"]);
            _Host.Utility("SaveSELVOTECApiSetting", new modSELVOTECApiSettings { CAPIURL = "http://127.0.0.1/api" });
            Assert.Equal("http://127.0.0.1/api", _Host.UtilityTable("getSelvotecApiDetails").Rows[0]["CAPIURL"]);
        }

        [Fact]
        public void InstructionMailsAndSMSReachTheClients()
        {
            // Instruction 9401 in batch 3 with entry method 0 feeds the mode, batch and mail
            // lookups for its execution day.
            _Host.Sql("INSERT INTO Instruction (NINSTRUCTIONID, CCLIENTBOID, DEXECUTIONDATE, NBATCHNO, NENTRYMETHOD) VALUES (9401, '" + BOID + "', '2027-07-01 00:00:00', 3, 0)");
            var oDay = new modSendEmailInst { DEXECUTIONDATE = new DateTime(2027, 7, 1) };
            Assert.Single(_Host.UtilityTable("getInstMode", oDay).Rows);
            // The batch number comes back as a 64-bit integer, hence 3L.
            Assert.Equal(3L, _Host.UtilityTable("getBatchNumber", oDay).Rows[0]["NBATCHNO"]);
            Assert.Equal("ravi@localhost", _Host.UtilityTable("getClientMailDetails", oDay).Rows[0]["CEMAILID"]);
            // The subject check does not wait on the list: an empty list for file type 7, whose
            // subject was never set, is still refused.
            Assert.Equal("Set the subject of file type 7 first", _Host.Refusal(typeof(UtilityService), "UpdateEmailStatus", new List<modSendEmail>(), 7));
            _Host.Utility("UpdateEmailSubject", new modSendEmailSub { NFILETYPE = 1, CSUBJECT = "Your instructions of the day" });
            // With a subject set for file type 1, one addressed mail is sent and none lacks an
            // email id.
            Assert.Equal("1 mails sent, 0 without an email id", _Host.Utility("UpdateEmailStatus", new List<modSendEmail> { new modSendEmail { CCLIENTBOID = BOID, CEMAILID = "ravi@localhost", CMESSAGE = "1 instruction" } }, 1));
            // The SMS provider points at a listener on the host's SmsPort, whose log is checked
            // below.
            _Host.Data("SaveEditDeleteDetails", new modSMSProvider { CPROVIDERNAME = "Local", CURL = "http://127.0.0.1:" + _Host.SmsPort + "/send", CSENDERID = "CYLDP" });
            // The provider id is read back as a long and narrowed to int for SaveSMSDetails.
            long vProvider = (long)_Host.Table("getSMSProviderDetails").Select("CPROVIDERNAME = 'Local'")[0]["NPROVIDERID"];
            // {0} in the template is replaced by the client name.
            _Host.Data("ConfigurationSMSMsg", new modSMSMsgDetails { CMSGCODE = "HELLO", CMESSAGE = "Dear {0}, welcome" });
            Assert.Equal("Dear Ravi Rao, welcome", _Host.UtilityTable("getClientSMSDetails", new modSendSMSparam { CMSGCODE = "HELLO" }).Select("CCLIENTBOID = '" + BOID + "'")[0]["CMESSAGE"]);
            // Lines are mobile number, then message; the comma inside the message stays in the
            // text, as the log assertion shows.
            File.WriteAllText(_Host.Site + "dbfiles/sms.txt", "9800000401,Dear Ravi Rao, welcome\n");
            Assert.Equal("1 SMS sent through Local, 0 failed", _Host.Utility("SaveSMSDetails", "sms.txt", (int)vProvider));
            // The log line has the form sender id -> mobile: message.
            Assert.Contains("CYLDP -> 9800000401: Dear Ravi Rao, welcome", File.ReadAllText(_Host.Site + "run/sms.log"));
            // The mail arrives after UpdateEmailStatus returns, so mail.log is polled up to 50
            // times at 200 ms, about 10 seconds, before the final assertion.
            for (int i = 0; i < 50 && !File.ReadAllText(_Host.Site + "run/mail.log").Contains("Your instructions of the day"); i++) Thread.Sleep(200);
            Assert.Contains("Your instructions of the day", File.ReadAllText(_Host.Site + "run/mail.log"));
        }

        [Fact]
        public void ImportedInstructionsAreDeletedWhileNoneIsVerified()
        {
            // Two instructions of import 55 on one day: 9402 still Entered, 9403 Verified.
            _Host.Sql("INSERT INTO Instruction (NINSTRUCTIONID, CCLIENTBOID, DEXECUTIONDATE, NENTRYMETHOD, NIMPORTNO, CSTATUS) VALUES (9402, '" + BOID + "', '2027-08-01 00:00:00', 1, 55, 'Entered'), "
                + "(9403, '" + BOID + "', '2027-08-01 00:00:00', 1, 55, 'Verified')");
            var oImport = new DeleteImportedInstructionsParam { DEXECUTIONDATE = new DateTime(2027, 8, 1), NIMPORTNO = 55 };
            // NINSTRUCTIONS is a 64-bit count, hence 2L.
            Assert.Equal(2L, _Host.UtilityTable("getImportedInstructionsBatchNo", oImport).Rows[0]["NINSTRUCTIONS"]);
            Assert.Equal(2, _Host.UtilityTable("getDeleteImportedInstructions", oImport).Rows.Count);
            // While 9403 is verified the whole import is refused, and nothing is deleted, as the
            // count of 2 below confirms.
            Assert.Equal("1 instructions of import 55 are verified, rejected or exported", _Host.Refusal(typeof(UtilityService), "setDeleteImportedInstructions", oImport));
            // Unverifying 9403 leaves no verified instruction, so both are deleted next.
            _Host.Data("GetUnVInstructionResult", new Model.Transactions.modVerifyInstruction { INSTRUCTIONIDS = new List<long> { 9403 } });
            Assert.Equal("2 imported instructions deleted", _Host.Utility("setDeleteImportedInstructions", oImport));
        }
    }
}
