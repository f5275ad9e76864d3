/*
 * Seeds two clients, A and B, plus holdings, seven instructions numbered 25001–25007, bills, a
 * ledger, message, UCC, POA, AMC and slip-book rows, then calls MISReportService operations and
 * checks the counts and values they return. Because xUnit builds a new instance per test, the
 * seeding runs before each test; INSERT OR REPLACE and a NOT EXISTS guard keep it from adding
 * duplicate rows. The helpers R, T, One, N, Is and Q build the usual criteria (a one-year period,
 * an as-on date, the BOID range A to Z) and narrow each result to a single row or value. Many
 * expected numbers are worked out from the seeded rows, as the comments on each check show.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using CYLEDOR.Web.Services;
using Model.Helper;
using Model.MainReports;
using Model.Masters;
using Model.MISReports;
using Model.MISReports.ClientStatus;
using Model.MISReports.JM;
using Model.MISReports.Register;
using Model.Transactions;
using Xunit;

namespace CYLEDOR.Web.Tests
{
    [Collection("Site")]
    public class ReportTests
    {
        /// <summary>
        /// IsA and HO are DataTable.Select filters; Z is not a client, so it only closes the BOID
        /// range.
        /// </summary>
        private const string A = "1200000000002501", B = "1200000000002502", Z = "1200000000002599", IsA = "CCLIENTBOID = '" + A + "'", HO = "CBRANCHCODE = 'HO'";
        private static readonly DateTime From = new DateTime(2029, 1, 1), To = new DateTime(2029, 12, 31);
        private readonly SiteHost _Host;

        public ReportTests(SiteHost vHost)
        {
            _Host = vHost;
            _Host.Client(new modClientMaster { CCLIENTBOID = A, CCLIENTNAME = "Asha Menon", CPAN = "MMMPM2501A", CEMAILID = "m25@localhost", CMOBILENO = "9825002501", CFEESCODE = "25",
                DOPENINGDATE = new DateTime(2029, 1, 10), DDATEOFBIRTH = new DateTime(2011, 3, 5), CNOMINEENAME = "Nila", DNOMINEEDATEOFBIRTH = new DateTime(2011, 6, 1), CCLIENTTYPE = "NRI", NANNUALINCOME = 1000 });
            // B shares PAN, email and mobile with A, which the duplication reports rely on; B's
            // opening date falls before the period.
            _Host.Client(new modClientMaster { CCLIENTBOID = B, CCLIENTNAME = "Bala Menon", CPAN = "MMMPM2501A", CEMAILID = "m25@localhost", CMOBILENO = "9825002501", DOPENINGDATE = new DateTime(2028, 12, 1), NANNUALINCOME = 1e6 });
            // Seeds every table that the reports read; INSERT OR REPLACE keeps repeated seeding
            // from duplicating keyed rows.
            _Host.Sql("INSERT OR REPLACE INTO FeesCode (CFEESCODE, CBSDA) VALUES ('25', 'Y'); INSERT OR REPLACE INTO ISIN (CISINCODE, CISINNAME, NRATE, CSTATUS) VALUES ('INE25A', 'M Alpha', 100, 'Active'), ('INE25B', 'M Beta', 50, 'Suspended');"
                + "INSERT OR REPLACE INTO Holding VALUES ('" + A + "', 'INE25A', 100, 20, 0, NULL), ('" + A + "', 'INE25B', 10, 0, 0, NULL), ('" + B + "', 'INE25B', 0, 0, 0, NULL);"
                + "INSERT OR REPLACE INTO Instruction (NINSTRUCTIONID, NINSTRUCTIONTYPE, CCLIENTBOID, CISINCODE, NQUANTITY, DEXECUTIONDATE, CSTATUS, NBATCHNO, CCMBPID, NREFINSTRUCTIONID) VALUES "
                + "(25001, 1, '" + A + "', 'INE25A', 10, '2029-03-01 00:00:00', 'Verified', 25001, NULL, NULL), (25002, 12, '" + A + "', 'INE25A', 5, '2029-02-01 00:00:00', 'Entered', NULL, NULL, NULL),"
                + "(25003, 9, '" + A + "', 'INE25A', 20, '2029-03-10 00:00:00', 'Verified', 25003, 'CM25', NULL), (25004, 10, '" + A + "', 'INE25A', 5, '2029-03-20 00:00:00', 'Verified', NULL, 'CM25', 25003),"
                + "(25005, 14, '" + B + "', 'INE25B', 10, '2029-04-01 00:00:00', 'Entered', NULL, NULL, NULL), (25006, 13, '" + A + "', 'INE25A', 2, '2029-04-05 00:00:00', 'Verified', NULL, NULL, NULL),"
                + "(25007, 16, '" + B + "', NULL, NULL, '2029-05-01 00:00:00', 'Verified', NULL, NULL, NULL); UPDATE Instruction SET DENTRYDATE = DEXECUTIONDATE, CENTEREDBY = 'admin', "
                + "CVERIFIEDBY = CASE CSTATUS WHEN 'Verified' THEN 'admin' END, DVERIFIEDDATE = CASE CSTATUS WHEN 'Verified' THEN DEXECUTIONDATE END WHERE NINSTRUCTIONID BETWEEN 25001 AND 25007;"
                + "UPDATE Instruction SET CENTEREDBY = 'maker', CCOUNTERBOID = '" + B + "' WHERE NINSTRUCTIONID = 25001; UPDATE Instruction SET NENTRYMETHOD = 1, NIMPORTNO = 25002, CREFERENCENO = 'DRF25' WHERE NINSTRUCTIONID = 25002;"
                + "UPDATE Instruction SET DVERIFIEDDATE = '2029-04-30 00:00:00' WHERE NINSTRUCTIONID = 25006;"
                + "INSERT OR REPLACE INTO Bill (CBILLNO, DBILLDATE, CCLIENTBOID, NAMOUNT, CFINTRANSFER) VALUES ('M2901', '2029-01-31 00:00:00', '" + A + "', 118, 'Y'), ('M2902', '2029-02-28 00:00:00', '" + B + "', 59, 'Y');"
                + "INSERT OR REPLACE INTO Ledger (NENTRYID, CCLIENTBOID, DENTRYDATE, NDEBIT, NCREDIT, CBILLNO) VALUES (25001, '" + A + "', '2029-01-31 00:00:00', 118, 0, 'M2901'), (25002, '" + A + "', '2029-02-10 00:00:00', 0, 18, NULL);"
                + "INSERT INTO MessageLog SELECT '2029-02-02 00:00:00', 'SMS', '" + A + "', '9825002501', 'M25', 'Sent' WHERE NOT EXISTS (SELECT 1 FROM MessageLog WHERE CMESSAGE = 'M25');"
                + "INSERT OR REPLACE INTO ClientUCC VALUES ('" + A + "', 'NSE', 'U25', 'TM1'); INSERT OR REPLACE INTO POA (CPOAID, CPOANAME, CPOATYPE) VALUES ('POA25', 'M POA', 'DDPI');"
                + "INSERT OR REPLACE INTO ClientPOA (CCLIENTBOID, CPOAID, DEFFECTIVEFROM) VALUES ('" + A + "', 'POA25', '2029-01-15 00:00:00');"
                + "INSERT OR REPLACE INTO AMCCharges VALUES ('AMC25', 'Yearly M', 'Q25', 300); INSERT OR REPLACE INTO ClientAMC VALUES ('" + A + "', 'AMC25', '2029-01-10 00:00:00');"
                + "INSERT OR REPLACE INTO SlipBook (NBOOKNO, CSLIPBOOKTAG, CDISFORMAT, CPREFIX, NSTARTSLIPNO, NENDSLIPNO, CCLIENTBOID) VALUES (2501, 'M25', 'F25', 'M', 25001, 25003, '" + A + "'), (2502, 'M25', 'F25', 'M', 25004, 25005, NULL);"
                + "INSERT OR REPLACE INTO Slip (NBOOKNO, NSLIPNO, CSTATUS) VALUES (2501, 25001, 'Used'), (2501, 25002, 'Unused'), (2501, 25003, 'Unused'), (2502, 25004, 'Unused'), (2502, 25005, 'Unused')");
        }

        /// <summary>
        /// Runs an operation of MISReportService and keeps element 0 of the result array.
        /// </summary>
        private object R(string vOperation, params object[] vArguments)
        {
            return _Host.Run(typeof(MISReportService), vOperation, vArguments)[0];
        }

        private DataTable T(string vOperation, params object[] vArguments)
        {
            return (DataTable)R(vOperation, vArguments);
        }

        /// <summary>
        /// Single throws unless exactly one row exists, so One also checks the row count.
        /// </summary>
        private static object One(DataTable dt, string vColumn)
        {
            return dt.Rows.Cast<DataRow>().Single()[vColumn];
        }

        /// <summary>
        /// Any criteria type derived from modReportCriteria gets the one-year period, the as-on
        /// date and the A..Z range; tests then set extra fields.
        /// </summary>
        private static T Q<T>() where T : modReportCriteria, new()
        {
            return new T { DFROMDATE = From, DTODATE = To, DASONDATE = new DateTime(2029, 3, 31), CFROMBOID = A, CTOBOID = Z };
        }

        private static double N(DataTable dt, string vWhere, string vColumn)
        {
            return Convert.ToDouble(dt.Select(vWhere).Single()[vColumn]);
        }

        /// <summary>
        /// Compares to six decimal places, so computed amounts do not fail on rounding.
        /// </summary>
        private void Is(double vExpected, string vWhere, string vColumn, string vOperation, params object[] vArguments)
        {
            Assert.Equal(vExpected, N(T(vOperation, vArguments), vWhere, vColumn), 6);
        }

        [Fact]
        public void AccountsOpenedClosedAndByStatusAreCounted()
        {
            // A opened inside the period and B before it, which gives one opened account for HO.
            DataTable dt = T("getClientOpenClose", Q<ClientOpenCloseParam>());
            Assert.Equal(1, N(dt, HO, "NOPENED"));
            Assert.Equal(1, N(dt, HO, "NCLOSED"));
            Assert.Equal(B, T("getClientAcOpenDetails", new ClientAcOpenDetilsParam { CEVENT = "Closed", CFROMBOID = A, CTOBOID = Z }).Rows[0]["CCLIENTBOID"]);
            var oStatus = new modClientAccountStatus { CACCOUNTSTATUS = "Active", CFROMBOID = A, CTOBOID = Z };
            // Both seeded clients count as Active.
            Is(2, HO, "NACCOUNTS", "getClientAccountStatus", oStatus);
            Assert.Equal(2, T("getClientAccountStatusZoom", oStatus).Rows.Count);
            // Only A has the AMC whose frequency is Q25.
            Is(1, "CFREQUENCY = 'Q25'", "NCLIENTS", "getClientBillingFrequencyDetails");
            Assert.Equal(A, T("getBillingFrequencyClientDetails", new modClientBillingFrequency { CFREQUENCY = "Q25" }).Rows[0]["CCLIENTBOID"]);
            // A has fees code 25 and B has none, so only B is in error; the BOID prefix drops
            // clients seeded by other tests.
            Assert.Equal(new[] { B }, T("getClientFeesCodeErrorDetails").Rows.Cast<DataRow>().Select(r => (string)r["CCLIENTBOID"]).Where(b => b.StartsWith("12000000000025")));
        }

        [Fact]
        public void DormantAccountsHaveNoInstructionInThePeriod()
        {
            var oPeriod = new DormantAccountParamReport { DFROMDATE = new DateTime(2029, 6, 1), DTODATE = new DateTime(2029, 12, 31), CFROMBOID = A, CTOBOID = Z };
            // None of A's or B's instructions falls in this period, so both are dormant; the last
            // argument narrows the list to A.
            Assert.Equal(2, T("getDormantAccountReport", oPeriod, false).Rows.Count);
            Assert.Equal(A, One(T("getDormantAccountReport", oPeriod, true), "CCLIENTBOID"));
            // A's last instruction comes the day before this period starts, while B has 25007
            // inside it, so only one account is dormant.
            Is(1, HO, "NACCOUNTS", "getDormantAccount", new DormantAccountParam { DFROMDATE = new DateTime(2029, 4, 6), DTODATE = new DateTime(2029, 12, 31), CFROMBOID = A, CTOBOID = Z });
        }

        [Fact]
        public void TransactionsAreBrokenUpByFeesCodeAndValued()
        {
            // 25001 is the only type-1 instruction, and it belongs to A, whose fees code is 25.
            Is(1, "CFEESCODE = '25' AND NINSTRUCTIONTYPE = 1", "NINSTRUCTIONS", "getTransactionBreakup", Q<TransactionBreakupParam>());
            Is(20, "NINSTRUCTIONTYPE = 9", "NQUANTITY", "getTransactionBreakupZoom", Q<TransactionBreakupParam>(), 25.0);
            // A's only bill, M2901, is 118.
            Is(118, IsA, "NAMOUNT", "getClientWiseBillSummary", Q<modTransactionBreakup>());
            // A's INE25A quantities add up to 10 + 5 + 20 + 5 + 2 = 42, which at rate 100 gives
            // 4200.
            Is(4200, "CISINCODE = 'INE25A'", "NVALUE", "getTransactionValuation", Q<TransactionValuationParam>());
        }

        [Fact]
        public void DebitsAreAgedAndOverdue()
        {
            var oOverDue = Q<modOverDueCriteria>();
            oOverDue.NDAYS = 30;
            // The ledger debit of 118 less the credit of 18 leaves 100 outstanding for more than
            // 30 days.
            Is(100, IsA, "NOVERDUE", "getOverDueReport", oOverDue);
            DataTable dt = T("getDebitorAgeingClientWise", Q<modDebitorsAgeingParam>());
            // The balance of 100 rests on a debit 59 days old at the as-on date, so it all falls
            // in the 31–60 bucket.
            Assert.Equal(new[] { 100.0, 0, 100, 0, 0 }, new[] { "NBALANCE", "NUPTO30", "NUPTO60", "NUPTO90", "NOVER" }.Select(c => N(dt, IsA, c)));
            // The save operation returns the name of a file written under Downloads.
            Assert.True(File.Exists(_Host.Site + "Downloads/" + R("SaveDebitorsAgeingClientWise", Q<modDebitorsAgeingParam>())));
            Is(100, IsA, "NUPTO365", "getClientAgeingForThreeYears", Q<modClientAgeingForThreeYears>());
        }

        [Fact]
        public void SubBrokersAreTrackedByTheirCounterAccounts()
        {
            var oCriteria = Q<modSubBrokerTrackerCriteria>();
            oCriteria.NCOUNTERS = 1;
            // Only 25001 names a counter account, B, so B shows a single credit when one counter
            // is required.
            Is(1, "CCLIENTBOID = '" + B + "'", "NCREDITS", "getSubBrokerTracker", oCriteria);
            oCriteria.NCOUNTERS = 2;
            // No account meets a count of two counters, so the report is empty.
            Assert.Empty(T("getSubBrokerTracker", oCriteria).Rows);
            // 25001 moved 10 shares from A to B.
            Is(10, "CCOUNTERID = '" + B + "'", "NQUANTITY", "getSubBrokerTrackerZoom", A, Q<modSubBrokerTrackerCriteria>());
            Assert.Equal(25001L, One(T("getSubBrokerTrackerInnerZoom", A, From, To, B, "Dr"), "NINSTRUCTIONID"));
        }

        [Fact]
        public void ExceptionalAndHighValueInstructionsAreFound()
        {
            var oCriteria = Q<modExceptionalCriteria>();
            oCriteria.NDAYS = 60;
            Assert.Equal(3, T("getExceptionalReport", oCriteria).Rows.Count);
            var oHigh = Q<modHighValueTxnCriteria>();
            oHigh.NMINVALUE = 1500;
            // 25003 is worth 20 × 100 = 2000, the only instruction above 1500; 25001 is worth 10 ×
            // 100 = 1000.
            Assert.Equal(25003L, One(T("getHighValueTxnReport", oHigh), "NINSTRUCTIONID"));
        }

        [Fact]
        public void RegistersListTheirRecords()
        {
            // 25002 (type 12) is the demat and 25006 (type 13) the remat that the register below
            // lists.
            Assert.Equal(25002L, T("getDematRegister", Q<DematRegisterparam>()).Rows[0]["NINSTRUCTIONID"]);
            Assert.Equal(25006L, T("getRematRegisterDetails", Q<modRematRegisterParam>()).Rows[0]["NINSTRUCTIONID"]);
            // The AMC of 300 assigned to A on its opening day.
            Assert.Equal(300.0, One(T("getAccountOpening", Q<modAccountOpeningChargesParam>()), "NAMOUNT"));
            // All seven seeded instructions fall in the period.
            Assert.Equal(7, T("getInwardOutwardreg", Q<InwardOutwardregParam>()).Rows.Count);
            Is(7, "CITEM = 'Instructions entered'", "NCOUNT", "getSELVOTECImplementation", Q<modSELVOTECImplementationParam>());
            Assert.Equal("M POA", T("getPOARegisterDetails", Q<modPOARegisterReportParam>()).Rows[0]["CPOANAME"]);
            Assert.Equal(B, One(T("getInwardReportDetails", Q<modInwardInstructionParam>()), "CCLIENTBOID"));
            Assert.Equal("U25", T("getClientUCCRegister", Q<modClientUCCRegisterParam>()).Rows[0]["CUCC"]);
            // 25001's 10 shares at rate 100 make 1000, with B as the counter account.
            Is(1000, "CCOUNTERBOID = '" + B + "'", "NVALUE", "getOffMarketTransBeneReg", Q<modOffMarketBenRptParam>());
            // 25006 was verified 25 days after it was entered.
            Assert.Equal(25L, T("getDematRematDocRegRpt", new modExDematRematDocStatusParam { NINSTRUCTIONTYPE = 13, CFROMBOID = A, CTOBOID = Z }).Rows[0]["NDAYS"]);
            Assert.Contains("SMS", T("getFileType").Rows.Cast<DataRow>().Select(r => r["CCHANNEL"]));
            Assert.Equal("Sent", T("getSendingDetails", Q<modMISSendingDetails>()).Rows[0]["CSTATUS"]);
        }

        [Fact]
        public void HoldingsArePatternedByTypeAndISINStatus()
        {
            // Holding types are holding column names, so CPAN, a client column, is refused further
            // down.
            Assert.Contains("NPLEDGEBALANCE", T("getHoldingType").Rows.Cast<DataRow>().Select(r => r["CHOLDINGTYPE"]));
            var oPattern = Q<modClientWiseHoldingPattern>();
            oPattern.CHOLDINGTYPE = "NPLEDGEBALANCE";
            // Only A's INE25A row has a nonzero amount in the second quantity column, 20.
            Assert.Equal("INE25A", One(T("getClientWiseHoldingPattern", oPattern), "CISINCODE"));
            oPattern.CHOLDINGTYPE = "CPAN";
            Assert.Equal("There is no holding type CPAN", _Host.Refusal(typeof(MISReportService), "getClientWiseHoldingPattern", oPattern));
            Assert.Equal("INE25B", One(T("getActiveInActiveISINHolderDetails", new modActiceInactiveISINHolder { CISINSTATUS = "Suspended", CFROMBOID = A, CTOBOID = Z }), "CISINCODE"));
            // (100 + 20) × 100 for INE25A plus 10 × 50 for INE25B gives 12500; B's holding is
            // zero, so HO has one client.
            Is(12500, HO, "NVALUE", "getAUMReport", Q<modAUMReportPara>());
            Is(1, HO, "NCLIENTS", "getAUMReport", Q<modAUMReportPara>());
            // 12500 of holdings less the ledger balance of 100 gives 12400.
            Is(12400, IsA, "NNETWORTH", "getNetworthCalculator", Q<NetworthCalculatorparam>());
            Is(2.0, "NHOLDINGVALUE = 12500", "NACCOUNTS", "GetBSDAValuationReportDetails", new BSDAReportParam { CBSDA = "Y", CFROMBOID = A, CTOBOID = Z });
            Assert.Equal(3, File.ReadAllLines(_Host.Site + "Downloads/" + R("getZentechExports", Q<modZentechExportsPara>())).Length);
        }

        [Fact]
        public void PledgesMarginPledgesAndFreezesAreReported()
        {
            // 25003 and 25004 both name clearing member CM25.
            Assert.Equal(2, T("getMarginPledgeRpt", Q<modMarginPledgeRptParam>()).Rows.Count);
            // 25004 points back to 25003 through NREFINSTRUCTIONID, so the pair is returned.
            Assert.Equal(2, T("getUniqueTransIDDetails", 25003).Rows.Count);
            // Pledged 20 by 25003 less 5 by 25004 leaves 15.
            Is(15, "CCMBPID = 'CM25'", "NPLEDGED", "getMarginPledgeHoldingDetails", Q<modMarginHoldingParam>());
            Assert.Equal("Asha Menon", T("getClientDetails", A).Rows[0]["CCLIENTNAME"]);
            // Z lies in the range but is not a client.
            Assert.Equal("Account " + Z + " does not exist", _Host.Refusal(typeof(MISReportService), "getClientDetails", Z));
            Assert.Equal(2, T("getPledgeReport", Q<modpledgeReport>()).Rows.Count);
            // 25005 (type 14, account B) is the only such instruction.
            Assert.Equal(25005L, One(T("getFrUFInstDetails", Q<modFrezUnFrzeInstRptParam>()), "NINSTRUCTIONID"));
        }

        [Fact]
        public void BillsLedgerAndTaxAreAnalysed()
        {
            Assert.Equal(2, T("getLedgerRegister", Q<LedgerRegisterParam>()).Rows.Count);
            DataRow dr = T("getClientChargesBifurcation", Q<ClientChargesBifurcationParam>()).Select(IsA).Single();
            // Taxable value and the two tax halves must add back to the bill of 118, split equally
            // between CGST and SGST.
            Assert.Equal(118, (double)dr["NTAXABLE"] + (double)dr["NCGST"] + (double)dr["NSGST"], 6);
            Assert.Equal(dr["NCGST"], dr["NSGST"]);
            // Bill M2901 is the only bill in its month.
            Is(118, "CMONTH = '2029-01'", "NAMOUNT", "getServiceTaxRegister", From, To, "Summary", false);
            // With the last flag true the operation returns a CSV file name instead of a table.
            Assert.EndsWith(".csv", (string)R("getServiceTaxRegister", From, To, "Detail", true));
            Is(1, "CMONTH = '2029-01'", "NBILLS", "getDPIncomeReport", Q<modDPIncomeReportCriteria>());
            var oCriteria = Q<modBillAnalysisCriteria>();
            // A's bill of 118 and B's bill of 59 add up to 177 for HO.
            Is(177, HO, "NAMOUNT", "getBillAnalysis", oCriteria);
            Assert.Equal(2, T("getBillAnalysisZoom", new modBillAnalysis { CBRANCHCODE = "HO" }, oCriteria).Rows.Count);
        }

        [Fact]
        public void InstructionsAreCountedByCheckerMonthFileAndBatch()
        {
            // 25001 was entered by "maker" and verified by "admin", so the users differ.
            Assert.Equal("N", T("getMakerChekerReportDetails", Q<modMakerChekerReportParam>()).Select("NINSTRUCTIONID = 25001").Single()["CSAMEUSER"]);
            // 25001, 25003 and 25004 were all verified within the same month.
            Is(3, "CMONTH = '2029-03'", "NVERIFIED", "getDPPerReport", Q<modDPPerformanceCriteria>());
            Is(1, "NINSTRUCTIONTYPE = 16", "NINSTRUCTIONS", "getDPPerformanceZoom", Q<modDPPerformanceCriteria>());
            // 25002 is the only imported instruction, with import number 25002.
            Is(1, "NIMPORTNO = 25002", "NINSTRUCTIONS", "getDigitalInstructionDetails", Q<modDigitalInstructionsImportDetails>());
            Assert.Equal(25002L, One(T("getImportedDetails", Q<modImportedInstructionsDetails>()), "NINSTRUCTIONID"));
            Assert.Equal(3, T("getFileImportExportReportDetails", Q<modFileImportExportReport>()).Rows.Count);
            Is(1, "NBATCHNO = 25003", "NINSTRUCTIONS", "getExportInstructionSummary", From, To);
            // 25004 (type 10) is verified but has no batch number, so it counts as pending export.
            Is(1, "NINSTRUCTIONTYPE = 10", "NPENDING", "getAutoExportStatus", From, To);
        }

        [Fact]
        public void DematAndRematRequestsAreAged()
        {
            // Demat 25002 is still Entered and older than 30 days at the as-on date.
            Is(1, "CAGE = 'Over 30'", "NPENDING", "getDematAgeingAnalysisDetails", Q<modDematAgeingAnalysisParam>());
            // Remat 25006 took 25 days, which falls in the 16–30 band.
            Is(1, "CAGE = '16-30'", "NREQUESTS", "getRematAgeingAnalysisDetails", Q<modRematAgeingAnalysisParam>());
        }

        [Fact]
        public void SlipsAreCountedAndListedUnused()
        {
            // A's book 2501 has two unused slips, 25002 and 25003.
            Assert.Equal(2, T("getUnUsedSlip", new ReportBase { FromClientCode = A, ToClientCode = A }, "F25").Rows.Count);
            DataTable dt = T("getDISinventoryReg");
            // Book 2502 is not assigned, so its two slips count as in stock; book 2501 gives two
            // Unused and one Used.
            Assert.Equal(new[] { 2.0, 2, 1 }, new[] { "In stock", "Unused", "Used" }.Select(s => N(dt, "CSLIPBOOKTAG = 'M25' AND CSTATUS = '" + s + "'", "NSLIPS")));
        }

        [Fact]
        public void MailIsSentWithTheCallersContent()
        {
            // The return text is checked exactly, and the mail is expected in the mail log with
            // the subject passed here.
            Assert.Equal("Message:Mail send successfully.", R("SendMail", new modEmailSender { CTO = "m25@localhost", CSUBJECT = "M25 statement", CMESSAGE = "Your statement" }));
            // Polls up to ten seconds because the mail may reach the log after the call returns.
            for (int i = 0; i < 50 && !File.ReadAllText(_Host.Site + "run/mail.log").Contains("M25 statement"); i++) Thread.Sleep(200);
            Assert.Contains("Subject: M25 statement", File.ReadAllText(_Host.Site + "run/mail.log"));
        }

        [Fact]
        public void ClientsComingOfAgeDuplicatedOrOverTheirIncomeAreFound()
        {
            // A's eighteenth birthday falls inside the period.
            Assert.Equal("2029-03-05 00:00:00", One(T("getClientMinorToMajorDetails", Q<modClientMinorToMajorparam>()), "DMAJORDATE"));
            Assert.Equal("Nila", One(T("getClientNomineeMinorToMajorDetails", Q<modClientNomineeMinorToMajorparam>()), "CNOMINEENAME"));
            // A and B share values, PAN and email, so each report returns both accounts.
            foreach (string vOperation in new[] { "getClientDuplicationValuesDetails", "getClientDuplicateEmailDetails", "getClientDuplicationPanNoDetails" })
                Assert.Equal(2, T(vOperation, Q<modClientDuplicationValues>()).Rows.Count);
            // A is listed with an annual income of 1000; B's income is far higher.
            Assert.Equal(A, One(T("getPMLAReport", Q<modPMLAIncomeValueTranParam>()), "CCLIENTBOID"));
            // A is NRI, and 1000 equals 25001's 10 shares at rate 100.
            Is(1000, IsA, "NSELLVALUE", "NRITransactionsBuySellStatistics", Q<modNRITransactionsBuySellStatisticsParam>());
        }

        [Fact]
        public void PledgeOutFilesAreWrittenByBatch()
        {
            // 25003 is a type-9 instruction executed on this date with batch 25003.
            Assert.Equal(25003L, T("getimpbatchno", new DateTime(2029, 3, 10), 9).Rows[0]["NBATCHNO"]);
            Assert.Equal("File type 1 is not a pledge, unpledge or invocation", _Host.Refusal(typeof(MISReportService), "getimpbatchno", new DateTime(2029, 3, 10), 1));
            Assert.EndsWith(".csv", (string)R("getexportoutfiledata", new modGeneratePledgeInstructionsOutFile { NBATCHNO = 25003 }));
            // Batch 25001 holds only a type-1 instruction, so there is nothing to export.
            Assert.Equal("Batch 25001 has no pledge instruction", _Host.Refusal(typeof(MISReportService), "getexportoutfiledata", new modGeneratePledgeInstructionsOutFile { NBATCHNO = 25001 }));
        }
    }
}
