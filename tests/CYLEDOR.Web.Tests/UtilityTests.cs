/*
 * Drives the maintenance operations of UtilityService, plus a few DataOperations calls, through
 * SiteHost helpers. Utility runs an operation, UtilityTable and Table read result tables, Refusal
 * returns the message of a refused call, and Sql and Data seed rows. xUnit builds a new instance
 * for each test, so the constructor registers the client account before every test, and the seeded
 * instructions, bills and ledger rows can refer to it. Each test writes through an operation and
 * then reads the effect back. After a refusal, most tests also check that the stored state did not
 * change.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using CYLEDOR.Web.Services;
using Model;
using Model.Masters;
using Model.User;
using Model.Utility;
using Model.Utility.Addon;
using Xunit;

namespace CYLEDOR.Web.Tests
{
    [Collection("Site")]
    public class UtilityTests
    {
        /// <summary>
        /// The account number passed to the constructor's client setup and pasted into the seeded
        /// SQL rows.
        /// </summary>
        private const string BOID = "1200000000000301";
        private readonly SiteHost _Host;

        public UtilityTests(SiteHost vHost)
        {
            _Host = vHost;
            _Host.Client(new modClientMaster { CCLIENTBOID = BOID, CCLIENTNAME = "Lata Joshi" });
        }

        [Fact]
        public void CompanyYearsParametersAndNotesAreSet()
        {
            _Host.Utility("InsertCompany", new modCreateCompany { CCOMPANYCODE = "CY2", CCOMPANYNAME = "Second", CDPID = "12999999" });
            Assert.NotEmpty(_Host.UtilityTable("getCompanyList").Select("CDPID = '12999999'"));
            _Host.Utility("InsertFinancialYear", new modCreateFinancialYear { CFINANCIALYEAR = "2025-2026", DSTARTDATE = new DateTime(2025, 4, 1), DENDDATE = new DateTime(2026, 3, 31) });
            Assert.NotEmpty(_Host.UtilityTable("getFinancialList").Select("CFINANCIALYEAR = '2025-2026'"));
            // The range 2026-01-01 to 2026-12-31 overlaps 2025-04-01 to 2026-03-31, so the call is
            // refused, and the message names the year that overlaps.
            Assert.Equal("The dates overlap financial year 2025-2026", _Host.Refusal(typeof(UtilityService), "InsertFinancialYear",
                new modCreateFinancialYear { CFINANCIALYEAR = "X", DSTARTDATE = new DateTime(2026, 1, 1), DENDDATE = new DateTime(2026, 12, 31) }));
            _Host.Utility("UpdateCompanyParameter", new modCompanyParameter { NINTERESTRATE = 18 });
            // The expected value is a double because Assert.Equal on an object compares with
            // Equals, so a boxed int 18 would not match.
            Assert.Equal(18.0, _Host.UtilityTable("getCompanyParameter").Rows[0]["NINTERESTRATE"]);
            _Host.Utility("UpdateReportNotes", new List<modReportNotes> { new modReportNotes { CREPORTNAME = "Bill", CNOTES = "Pay in 15 days" } });
            Assert.NotEmpty(_Host.UtilityTable("getReportsNotes").Select("CNOTES = 'Pay in 15 days'"));
        }

        [Fact]
        public void CreatedUsersGetRightsChangeTheirPasswordAndLogIn()
        {
            // Creates clerk with a single right, view on M0101.
            _Host.Utility("InsertUpdateUser", new modCreateUser { CLOGINNAME = "clerk", CPASSWORD = "pw1", CUSERNAME = "Clerk" }, new modMenu { CMENUCODE = "M0101", CVIEW = "Y" });
            Assert.Equal("Clerk", _Host.UtilityTable("getUserRecords", "clerk").Rows[0]["CUSERNAME"]);
            _Host.Utility("InsertUpdateUserDetails", new modMultiCastMenu { LOGINNAMES = new List<string> { "clerk" } }, new modMenu { CMENUCODE = "M0102", CADD = "Y" });
            // The multi-user call added M0102 to the M0101 right, so clerk now has two menu rows.
            Assert.Equal(2, _Host.UtilityTable("getMenuByUserDetails", "clerk", true).Rows.Count);
            // The list contains the unknown login ghost, so the whole call is refused.
            _Host.Refusal(typeof(UtilityService), "InsertUpdateUserDetails", new modMultiCastMenu { LOGINNAMES = new List<string> { "clerk", "ghost" } }, new modMenu { CMENUCODE = "M0201", CADD = "Y" });
            // Clerk still has two rows, so the refusal did not grant M0201 to clerk either.
            Assert.Equal(2, _Host.UtilityTable("getMenuByUserDetails", "clerk", true).Rows.Count);
            Assert.NotEmpty(_Host.UtilityTable("getUser").Select("CLOGINNAME = 'clerk'"));
            modUsers oClerk = _Host.User("clerk");
            // The Password on the user object is the credential that the next call checks.
            oClerk.Password = "pw1";
            _Host.Call(typeof(UtilityService), "ChangePassword", oClerk, null, SiteHost.Bytes("pw2"));
            // The object still carries pw1, so after the change to pw2 the old password is
            // rejected.
            Assert.Throws<System.ServiceModel.FaultException<modException>>(() => _Host.Call(typeof(UtilityService), "ChangePassword", oClerk, null, SiteHost.Bytes("pw3")));
            Assert.Equal(1, _Host.Utility("UpdateLicense", "12999999", new byte[] { 1, 2, 3 }));
            oClerk.Password = "pw2";
            // Logs in to company CY2 with the new password; [2] of the result carries the login
            // message.
            object[] vLogin = _Host.Call(typeof(DataOperations), "getCheckLogin", oClerk, _Host.Token("clerk"), SiteHost.Bytes(new modCompany { CCOMPANYCODE = "CY2" }), null);
            // After the bytes {1,2,3} are stored as the licence of DP 12999999, login reports that
            // the licence cannot be verified.
            Assert.Equal("The licence of DP 12999999 cannot be verified", vLogin[2]);
        }

        [Fact]
        public void QuickLaunchProfileAndBranchesOfAUser()
        {
            _Host.Utility("UpdateQuickLaunchOption", new List<modMenu> { new modMenu { CMENUCODE = "M0101" } });
            Assert.Equal("Y", _Host.Table("GetAllMenu").Select("CMENUCODE = 'M0101'")[0]["CQUICKLAUNCH"]);
            // M99 is a menu that admin has no rights on, so the quick-launch update is refused.
            Assert.Equal("admin has no rights on menu M99", _Host.Refusal(typeof(UtilityService), "UpdateQuickLaunchOption", new List<modMenu> { new modMenu { CMENUCODE = "M99" } }));
            // The refused call leaves M0101 still marked Y.
            Assert.Equal("Y", _Host.Table("GetAllMenu").Select("CMENUCODE = 'M0101'")[0]["CQUICKLAUNCH"]);
            _Host.Utility("SaveProfileSetup", new modProfileSetup { CEMAILID = "admin@localhost" });
            Assert.Equal("admin@localhost", _Host.UtilityTable("getProfileSetup").Rows[0]["CEMAILID"]);
            _Host.Utility("SaveUserBranchSecurity", new modUserBranchSecurity { CLOGINNAME = "admin", BRANCHCODES = new List<string> { "HO" } });
            // Branch code HO reads back with the name Head Office.
            Assert.Equal("Head Office", _Host.UtilityTable("getAssignedBranch", "admin").Rows[0]["CBRANCHNAME"]);
            Assert.NotEmpty(_Host.UtilityTable("getAllBranchUserDetail").Select("CBRANCHCODE = 'HO'"));
        }

        [Fact]
        public void AccountsMoveBranchAndFamilyFromAFile()
        {
            _Host.Data("BranchMasterConfiguration", new modBranch { CBRANCHCODE = "B3", CBRANCHNAME = "Pune" });
            _Host.Data("FamilyMasterConfiguration", new modFamilyMaster { CFAMILYCODE = "F3", CFAMILYNAME = "Joshi", CBRANCHCODE = "B3" });
            // Each line holds account, branch and family; the second line names branch B9, which
            // does not exist, and leaves the family empty.
            File.WriteAllText(_Host.Site + "dbfiles/move.txt", BOID + ",B3,F3\n" + BOID + ",B9,\n");
            DataTable dt = (DataTable)_Host.Utility("SetBranchFamily", "move.txt", "Update");
            // Each row of the file gets its own status, so one bad line does not stop the good
            // one.
            Assert.Equal(new object[] { "Changed", "No such branch" }, new[] { dt.Rows[0]["CSTATUS"], dt.Rows[1]["CSTATUS"] });
            // The change log, filtered to today with a package size of 10, shows that the account
            // was moved away from HO.
            Assert.Equal("HO", _Host.UtilityTable("getBranchFamilyChange", new Package { NPACKAGESIZE = 10 }, DateTime.Today, DateTime.Today, BOID).Rows[0]["COLDBRANCHCODE"]);
        }

        [Fact]
        public void InstructionBatchesAndExecutionDatesAreReset()
        {
            // Seeds batch 7 of instruction type 4, set to execute on 2027-02-01, so the batch and
            // detail queries below find it.
            _Host.Sql("INSERT INTO Instruction (NINSTRUCTIONID, NINSTRUCTIONTYPE, CCLIENTBOID, DEXECUTIONDATE, NBATCHNO) VALUES (9301, 4, '" + BOID + "', '2027-02-01 00:00:00', 7)");
            DateTime vDay = new DateTime(2027, 2, 1);
            Assert.Equal(7L, _Host.UtilityTable("getBatchNo", 4, vDay).Rows[0]["NBATCHNO"]);
            Assert.Single(_Host.UtilityTable("getInstructionDetail", 4, vDay, 7).Rows);
            Assert.Equal("1 instructions of batch 7 re-initialised", _Host.Utility("SaveBatchReInitial", 4, vDay, 7));
            // Once reinitialised, batch 7 no longer exists, so running the same call again is
            // refused.
            Assert.StartsWith("There is no batch 7", _Host.Refusal(typeof(UtilityService), "SaveBatchReInitial", 4, vDay, 7));
            var oMove = new ChangeExecutionDateparam { DEXECUTIONDATE = vDay, DNEWEXECUTIONDATE = new DateTime(2027, 2, 10), CCLIENTBOID = BOID };
            // One instruction matches the requested move from 1 Feb to 10 Feb.
            Assert.Single(_Host.UtilityTable("getChangeExecutionDate", oMove).Rows);
            _Host.Utility("saveLockUnlockData", new modLockUnlockDataFiles { CDATATYPE = "Instruction", DLOCKEDUPTO = new DateTime(2027, 2, 15) });
            Assert.NotEmpty(_Host.UtilityTable("getLockUnlockDates").Select("CDATATYPE = 'Instruction'"));
            // The lock runs up to 15 Feb, which covers the new date of 10 Feb, so the move is
            // refused.
            Assert.Equal("Instructions are locked on 10-Feb-2027", _Host.Refusal(typeof(UtilityService), "SetProcedure", oMove));
            // Saving the lock with no DLOCKEDUPTO lifts it, which lets the move that follows go
            // through.
            _Host.Utility("saveLockUnlockData", new modLockUnlockDataFiles { CDATATYPE = "Instruction" });
            Assert.Equal("1 instructions moved to 10-Feb-2027", _Host.Utility("SetProcedure", oMove));
        }

        [Fact]
        public void BillsAreDeletedOnlyOnceUnmarkedFromTheAccounts()
        {
            // Both bills belong to the account; B1 ends in N and B2 ends in Y, and Y marks the
            // bill that the deletion refusal reports as transferred to the accounts.
            _Host.Sql("INSERT INTO Bill VALUES ('B1', '2027-01-31 00:00:00', '2027-01-01 00:00:00', '2027-01-31 00:00:00', '" + BOID + "', 100, 'N'), "
                + "('B2', '2027-01-31 00:00:00', '2027-01-01 00:00:00', '2027-01-31 00:00:00', '" + BOID + "', 50, 'Y')");
            var oBills = new modBillDeletion { DBILLDATE = new DateTime(2027, 1, 31) };
            Assert.NotEmpty(_Host.UtilityTable("getBillDate").Rows);
            Assert.Single(_Host.UtilityTable("getTransDate", oBills).Rows);
            Assert.Equal(2, _Host.UtilityTable("getBillClientDetails", oBills).Rows.Count);
            _Host.Utility("getClientBOID", new modBillDeletion { DBILLDATE = oBills.DBILLDATE, CCLIENTBOID = BOID });
            Assert.StartsWith("There is no bill B9", _Host.Refusal(typeof(UtilityService), "getBillNo", new modBillDeletion { DBILLDATE = oBills.DBILLDATE, CBILLNO = "B9" }));
            // One transferred bill blocks the whole deletion, not just that bill.
            Assert.Equal("Bill B2 is transferred to the accounts: unmark it first", _Host.Refusal(typeof(UtilityService), "SetBillProcedure", oBills));
            Assert.Single(_Host.UtilityTable("getUnmarkFinTransferFlag", new UnmarkFinTransferFlagParam { CCLIENTBOID = BOID }).Rows);
            // Only B2 carries the flag, so one bill is unmarked.
            Assert.Equal("1 bills unmarked", _Host.Utility("setUnmarkFinTransferFlag", new UnmarkFinTransferFlagParam { CCLIENTBOID = BOID }));
            // With nothing flagged, both bills for 31 Jan are deleted.
            Assert.Equal("2 bills deleted", _Host.Utility("SetBillProcedure", oBills));
        }

        [Fact]
        public void ClosingBalancesOpenTheNewYear()
        {
            _Host.Utility("InsertFinancialYear", new modCreateFinancialYear { CFINANCIALYEAR = "2030-2031", DSTARTDATE = new DateTime(2030, 4, 1), DENDDATE = new DateTime(2031, 3, 31) });
            _Host.Utility("InsertFinancialYear", new modCreateFinancialYear { CFINANCIALYEAR = "2031-2032", DSTARTDATE = new DateTime(2031, 4, 1), DENDDATE = new DateTime(2032, 3, 31) });
            // Opening debit of 100 for 2030-2031.
            _Host.Data("saveOpeningbal", new modBranchwiseOpeningBalance { CFINANCIALYEAR = "2030-2031" }, new List<modBranchwiseOpeningBalance> { new modBranchwiseOpeningBalance { CCLIENTBOID = BOID, NDEBIT = 100 } });
            // A credit of 30 on 2031-03-31, the last day of 2030-2031, falls inside that year, so
            // 100 - 30 gives the balance of 70.
            _Host.Sql("INSERT INTO Ledger (CCLIENTBOID, DENTRYDATE, NCREDIT) VALUES ('" + BOID + "', '2031-03-31 10:00:00', 30)");
            // Takes the new year and reports the closing balances of the year before it.
            Assert.Equal(70.0, _Host.UtilityTable("getClientDetails", "2031-2032").Rows[0]["NBALANCE"]);
            // The export writes the balance of 70 as the NDEBIT opening balance of 2031-2032 and
            // records a count of 1.
            Assert.Equal("1 closing balances exported to 2031-2032", _Host.Utility("saveExportClosingBal", new modExportClientDetails { CNEWYEAR = "2031-2032" }));
            Assert.Equal(70.0, _Host.Table("getOpeningBalanceDetails", new modBranchwiseOpeningBalance { CFINANCIALYEAR = "2031-2032" }).Rows[0]["NDEBIT"]);
            Assert.Equal(1L, _Host.UtilityTable("getExportDetails").Select("CFINANCIALYEAR = '2031-2032'")[0]["NOPENINGBALANCES"]);
            // Refused when no financial year comes before the named one.
            Assert.Equal("There is no financial year before 2025-2026", _Host.Refusal(typeof(UtilityService), "getClientDetails", "2025-2026"));
        }

        [Fact]
        public void AccountsAreOmittedFromBilling()
        {
            _Host.Utility("setOmitClient", new OmitClientParam { CCLIENTBOID = BOID, COMITBILL = "Y" });
            Assert.NotEmpty(_Host.UtilityTable("getOmitClient", new OmitClientParam()).Select("CCLIENTBOID = '" + BOID + "'"));
            Assert.Equal("Y", _Host.UtilityTable("getClientName", new OmitClientParam { CCLIENTBOID = BOID }).Rows[0]["COMITBILL"]);
            // A COMITBILL value of X is refused.
            Assert.StartsWith("An account is omitted", _Host.Refusal(typeof(UtilityService), "setOmitClient", new OmitClientParam { CCLIENTBOID = BOID, COMITBILL = "X" }));
        }
    }
}
