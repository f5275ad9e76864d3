/*
 * Exercises the client-master operations of the web site end to end by naming them on the shared
 * SiteHost. Each test saves records with Data, reads them back as DataTables with Table, and
 * checks rejection messages with Refusal. The xUnit "Site" collection hands every test the same
 * host and keeps these classes from running in parallel, so rows written by one test stay visible
 * to the others. Most assertions therefore pick out their own codes with DataTable.Select rather
 * than counting rows. The constructor seeds one client whose name, PAN and fees code OLD later
 * tests rely on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using CYLEDOR.Web.Services;
using Model;
using Model.Files;
using Model.Masters;
using Model.Masters.GeneralMaster;
using Model.Masters.POA;
using Model.Masters.SetupAccounts;
using Model.Masters.SetupAccounts.BoAccounts;
using Model.Masters.Slipbook;
using Model.Masters.ViewDetails;
using Model.Settings;
using Xunit;

namespace CYLEDOR.Web.Tests
{
    /// <summary>
    /// xUnit builds a new instance of this class for each test method, so the constructor and its
    /// Client call run again before every test.
    /// </summary>
    [Collection("Site")]
    public class ClientTests
    {
        /// <summary>
        /// Account that every test in this class reads or changes. It is the target of the
        /// modification, fees-code move, POA, UCC and auto-mail checks.
        /// </summary>
        private const string BOID = "1200000000000101";
        private readonly SiteHost _Host;

        /// <summary>
        /// The host comes from the collection fixture, not from this class, so anything it stores
        /// outlives the test. The fees code OLD is the source code that
        /// ChargesAreSavedReportedAndGivenToClients later moves this account away from.
        /// </summary>
        public ClientTests(SiteHost vHost)
        {
            _Host = vHost;
            _Host.Client(new modClientMaster { CCLIENTBOID = BOID, CCLIENTNAME = "Meena Shah", CPAN = "ABCDE1111A", CEMAILID = "meena@localhost", CFEESCODE = "OLD" });
        }

        /// <summary>
        /// Each pair saves one master row through its Configuration or Save operation, then lists
        /// that master and looks for the saved value. A filtered match is used because other tests
        /// may already have added rows to the same master.
        /// </summary>
        [Fact]
        public void GeneralMastersAreListedAsSaved()
        {
            _Host.Data("ConfigurationGroupMaster", new modGroupMaster { CGROUPCODE = "G1", CGROUPNAME = "Banks" });
            Assert.NotEmpty(_Host.Table("GetGroupMaster").Select("CGROUPNAME = 'Banks'"));
            _Host.Data("ConfigurationNarrationMaster", new modNarrationMaster { CNARRATIONCODE = "N1", CNARRATION = "AMC" });
            Assert.NotEmpty(_Host.Table("GetNarrationMaster").Select("CNARRATION = 'AMC'"));
            _Host.Data("ConfigRejectionMaster", new modRejectionDetails { CREJECTIONCODE = "R1", CREJECTIONREASON = "Signature differs" });
            Assert.NotEmpty(_Host.Table("GetRejectionMaster").Select("CREJECTIONCODE = 'R1'"));
            _Host.Data("ConfigurationDebaredMaster", new modDebarredMaster { CPAN = "ZZZZZ9999Z", CNAME = "Debarred Ltd" });
            Assert.NotEmpty(_Host.Table("GetdebarredMaster").Select("CPAN = 'ZZZZZ9999Z'"));
            _Host.Data("ConfigurationSMSMsg", new modSMSMsgDetails { CMSGCODE = "DEBIT", CMESSAGE = "Debit of {0}" });
            Assert.NotEmpty(_Host.Table("GetSMSMsgDetails").Select("CMSGCODE = 'DEBIT'"));
            _Host.Data("ConfigPledgeePreference", new modPledgeePreference { CPLEDGEEBOID = "1200000000000999", CPLEDGEENAME = "Broker", NPRIORITY = 1 });
            Assert.NotEmpty(_Host.Table("GetPledgeePreference").Select("CPLEDGEENAME = 'Broker'"));
            _Host.Data("SaveEditDeleteDetails", new modSMSProvider { CPROVIDERNAME = "Gate", CURL = "http://127.0.0.1/sms" });
            Assert.NotEmpty(_Host.Table("getSMSProviderDetails").Select("CPROVIDERNAME = 'Gate'"));
            _Host.Data("CourierMasterConfiguration", new modCourierMaster { CCOURIERCODE = "C7", CCOURIERNAME = "Blue" });
            // Unlike the other listings, the courier lookup takes the code as an argument and
            // returns just that courier, so the first row is the one saved above.
            Assert.Equal("Blue", _Host.Table("getCourierMasterCode", "C7").Rows[0]["CCOURIERNAME"]);
            // Data returns object, so the result is cast to DataTable. A lock-in code of 1 must
            // resolve to exactly one row.
            Assert.Single(((DataTable)_Host.Data("getLockInCode", 1)).Rows);
        }

        [Fact]
        public void PromotersAndRateExclusionsNeedAKnownISIN()
        {
            // SQLite's INSERT OR IGNORE skips the row when it would clash with an existing key. A
            // second run on the same database therefore does not fail here.
            _Host.Sql("INSERT OR IGNORE INTO ISIN (CISINCODE, CISINNAME) VALUES ('INE111A01011', 'Beta Ltd')");
            _Host.Data("ConfigPromoterDefine", new modPromotersDefination { CCLIENTBOID = BOID, CISINCODE = "INE111A01011" });
            // The promoter listing returns the ISIN name beside the account. "Beta Ltd" can only
            // come from the ISIN row inserted above.
            Assert.Equal("Beta Ltd", _Host.Table("GetPromotersDefine").Select("CCLIENTBOID = '" + BOID + "'")[0]["CISINNAME"]);
            _Host.Data("ConfigurISINRate", new modISINRateExclude { CISINCODE = "INE111A01011", CREASON = "Suspended" });
            Assert.NotEmpty(_Host.Table("GetISINRateExclude").Select("CREASON = 'Suspended'"));
            // An ISIN code with no row in ISIN is refused, and the message quotes the code as
            // given.
            Assert.Equal("CISINCODE INE999 does not exist in ISIN", _Host.Refusal("ConfigurISINRate", new modISINRateExclude { CISINCODE = "INE999" }));
        }

        [Fact]
        public void POAMappingsAndUCCsAreSavedAndPOAsVerifiedOnce()
        {
            // The corporate POA must exist before an account can be mapped to it, so the two saves
            // run in this order.
            _Host.Data("SavePOAMasterCorporate", new modPOAMasterCorporate { CPOAID = "POA1", CPOANAME = "Acme", CPOATYPE = "POA" });
            _Host.Data("SavePOAMaster", new modPOAMaster { CCLIENTBOID = BOID, CPOAID = "POA1" });
            Assert.Equal("Acme", _Host.Table("getPOAClientDetails", BOID).Rows[0]["CPOANAME"]);
            // A new mapping first appears among the records waiting for Verify.
            Assert.NotEmpty(_Host.Table("getVerifyUnverifyRecords", ApproveType.Verify).Select("CPOAID = 'POA1'"));
            var oVerify = new modPOAVerify { CCLIENTBOID = BOID, CPOAID = "POA1" };
            Assert.Equal("POA POA1 of " + BOID + " verified", _Host.Data("SavePOAVerifyUnverify", oVerify));
            // The same verify request is refused on the second try. That is the "verified once" in
            // the test name.
            Assert.EndsWith("is not mapped or is already verified", _Host.Refusal("SavePOAVerifyUnverify", oVerify));
            // After verification the mapping moves to the UnVerify list.
            Assert.NotEmpty(_Host.Table("getVerifyUnverifyRecords", ApproveType.UnVerify).Select("CPOAID = 'POA1'"));
            // UCCs are saved as a list, one row per exchange. A single NSE entry is enough to read
            // back U77.
            _Host.Data("SaveUCCMaster", new List<modClientUCCDetails> { new modClientUCCDetails { CCLIENTBOID = BOID, CEXCHANGEID = "NSE", CUCC = "U77" } });
            Assert.Equal("U77", _Host.Table("getUCCClientDetails", BOID).Rows[0]["CUCC"]);
        }

        [Fact]
        public void AModificationChangesTheClientOnlyWhenVerified()
        {
            // Reads the client's current name, not the pending request. It shows whether a
            // modification has reached the client master yet.
            string Name() => (string)_Host.Table("GetClientModificationOnAdd", BOID).Rows[0]["CCLIENTNAME"];
            _Host.Data("ConfigClientModification", new modClientModofication { NREQUESTNO = 501, CCLIENTBOID = BOID, CCLIENTNAME = "Meena Rao", CREASONCODE = "M" });
            // Request numbers are passed as strings here but saved as numbers in the request
            // object.
            Assert.True((bool)_Host.Data("GetExistRequestNo", "501"));
            // While request 501 is pending, a second request for the same account is refused. The
            // message starts with the pending request number.
            Assert.StartsWith("Account " + BOID + " has request 501 pending", _Host.Refusal("ConfigClientModification", new modClientModofication { NREQUESTNO = 502, CCLIENTBOID = BOID }));
            Assert.NotEmpty(_Host.Table("getClModifyValidation", new modClModifyvalidaton { CCLIENTBOID = BOID }).Rows);
            Assert.NotEmpty(_Host.Table("GetClientModify").Select("NREQUESTNO = 501"));
            Assert.Single(_Host.Table("GetClientModifyAccID", BOID, 0).Rows);
            Assert.Equal("Meena Rao", _Host.Table("GetClientModification", 501, BOID).Rows[0]["CCLIENTNAME"]);
            Assert.NotEmpty(_Host.Table("GetBOModifyVerifyReject", "Pending").Rows);
            // Saving and listing request 501 has not changed the client: the name is still the one
            // seeded by the constructor.
            Assert.Equal("Meena Shah", Name());
            // The verify file holds one "request,status" line per request.
            // SaveBoModifyVerifyReject is given only its name and reads it from dbfiles.
            File.WriteAllText(_Host.Site + "dbfiles/modify.txt", "501,Verified\n");
            Assert.Equal("1 requests verified, 0 rejected", _Host.Data("SaveBoModifyVerifyReject", "modify.txt"));
            // Verification is what copies the requested name, Meena Rao, onto the client.
            Assert.Equal("Meena Rao", Name());
            Assert.IsType<DBNull>(_Host.Table("GetClientModificationOnAdd", BOID).Rows[0]["CVERIFIEDBY"]);
            _Host.Data("ConfigClientModification", new modClientModofication { NREQUESTNO = 503, CCLIENTBOID = BOID, CCLIENTNAME = "Other" });
            // The same file name is overwritten with a rejection. Request 503 then leaves the name
            // at Meena Rao, as the next two assertions confirm.
            File.WriteAllText(_Host.Site + "dbfiles/modify.txt", "503,Rejected\n");
            Assert.Equal("0 requests verified, 1 rejected", _Host.Data("SaveBoModifyVerifyReject", "modify.txt"));
            Assert.Equal("Meena Rao", Name());
            // A request without NREQUESTNO carries 0, and no request numbered 0 may appear in the
            // listing afterwards.
            _Host.Data("ConfigClientModification", new modClientModofication { CCLIENTBOID = BOID, CCLIENTNAME = "Zero" });
            Assert.Empty(_Host.Table("GetClientModify").Select("NREQUESTNO = 0"));
            Assert.NotEmpty(_Host.Table("GetClosureReasonType", "ClosureReason").Rows);
            Assert.NotEmpty(_Host.Table("GetNameChangeReasonCode").Rows);
            Assert.NotEmpty(_Host.Table("GetChangeOfKartaReason").Rows);
        }

        [Fact]
        public void ClientsAreQueriedInTheChosenFields()
        {
            // The query finder takes only a PAN here and must resolve it to the seeded account.
            Assert.Equal(BOID, _Host.Table("GetClientQueryFinder", new modQueryFinderCriteria { CPAN = "ABCDE1111A" }).Rows[0]["CCLIENTBOID"]);
            // Marks CCLIENTBOID and CPAN as the selected output fields. The filtered result below
            // must then have exactly these two columns.
            _Host.Data("UpdateFieldCQ", new List<modClientQuery> { new modClientQuery { CFIELDNAME = "CCLIENTBOID", CSELECTED = "Y" }, new modClientQuery { CFIELDNAME = "CPAN", CSELECTED = "Y" } });
            Assert.Equal("Y", _Host.Table("getClientData").Select("CFIELDNAME = 'CPAN'")[0]["CSELECTED"]);
            // The condition value is the seeded PAN without its last character.
            var oQuery = new modClientQueryparam { CCONDITIONFIELD = "CPAN", CCONDITIONVALUE = "ABCDE1111" };
            Assert.Equal(2, _Host.Table("getFilteredData", oQuery).Columns.Count);
            // getZipClientListData returns a file name under Downloads. Its text must contain the
            // full PAN, so the shortened condition value still matched the seeded client.
            Assert.Contains("ABCDE1111A", File.ReadAllText(_Host.Site + "Downloads/" + _Host.Data("getZipClientListData", oQuery)));
            // Selecting a field the client master does not have is refused by name.
            Assert.Equal("The client master has no field CNONE", _Host.Refusal("UpdateFieldCQ", new List<modClientQuery> { new modClientQuery { CFIELDNAME = "CNONE" } }));
        }

        [Fact]
        public void PasswordAndAutoMailsAreSentToTheClient()
        {
            // Mailing passwords for a BOID range whose ends are the same account yields one row,
            // marked Mailed.
            Assert.Equal("Mailed", _Host.Table("getClPassMailerDetails", new modClientPasswordMailerparam { CFROMBOID = BOID, CTOBOID = BOID }).Rows[0]["CSTATUS"]);
            Assert.Equal("Auto mail set for " + BOID, _Host.Data("SaveSetAutoMail", new modSetAutoMail { CCLIENTBOID = BOID, CHOLDING = "Y", CFREQUENCY = "Monthly" }));
            Assert.Equal("Monthly", _Host.Table("getSetAutoMail", BOID).Rows[0]["CFREQUENCY"]);
            // Polls mail.log up to 50 times at 200 ms, about 10 seconds, until the auto-mail text
            // appears. It stops early once the text is there. The check that follows looks for the
            // password mail sent above.
            for (int i = 0; i < 50 && !File.ReadAllText(_Host.Site + "run/mail.log").Contains("Statements by mail"); i++) Thread.Sleep(200);
            Assert.Contains("Subject: Password of your statements", File.ReadAllText(_Host.Site + "run/mail.log"));
        }

        [Fact]
        public void ChargesAreSavedReportedAndGivenToClients()
        {
            // F2 is saved with CDEFAULT = Y, which is why the default-charges lookup below returns
            // F2.
            _Host.Data("SaveCharges", new modChargeMaster { CFEESCODE = "F2", CFEESDESCRIPTION = "Retail", CDEFAULT = "Y", CCHARGECODE = "DEBIT", NRATE = 15 });
            Assert.Equal("DEBIT", _Host.Table("getChargesMaster", "F2").Rows[0]["CCHARGECODE"]);
            Assert.NotEmpty(_Host.Table("getFeesDescription").Select("CFEESDESCRIPTION = 'Retail'"));
            Assert.Equal("F2", _Host.Table("getDefaultChargesMaster").Rows[0]["CFEESCODE"]);
            // Only the seeded account has fees code OLD, so one account is moved.
            Assert.Equal("1 accounts moved from fees code OLD to F2", _Host.Data("SaveChangeFeesCode", new ChangeFeesCodeEntity { CFROMFEESCODE = "OLD", CTOFEESCODE = "F2" }));
            // Client info for today's date range lists the account's changes. Its last row's
            // DMODIFIEDDATE, formatted as yyyy-MM-dd HH:mm:ss, picks the ClientMaster row whose
            // CFEESCODE must now read F2.
            DataTable dt = _Host.UtilityTable("getClientInfo", new Model.Utility.modSummaryReportparam { CCLIENTBOID = BOID, DFROMDATE = DateTime.Today, DTODATE = DateTime.Today });
            Assert.Equal("F2", _Host.UtilityTable("getRowDetails", BOID, ((DateTime)dt.Rows[dt.Rows.Count - 1]["DMODIFIEDDATE"]).ToString("yyyy-MM-dd HH:mm:ss"), "ClientMaster", "CFEESCODE").Rows[0]["CFEESCODE"]);
            Assert.NotEmpty(_Host.Table("getChargeCodes").Rows);
            // 1L and, below, 300.0 match the boxed types the rows carry. Assert.Equal on object
            // values uses Equals, and a boxed int never equals a boxed long.
            Assert.Equal(1L, _Host.Table("getChargesMasterRpt", new modChargeMaster { CFEESCODE = "F2" }).Rows[0]["NCLIENTS"]);
            // A move to a fees code that has no charges is refused, and nothing is moved.
            Assert.Equal("Fees code NONE does not exist", _Host.Refusal("SaveChangeFeesCode", new ChangeFeesCodeEntity { CFROMFEESCODE = "F2", CTOFEESCODE = "NONE" }));
            _Host.Data("SaveAMCCharges", new modAMCChargeMaster { CAMCCODE = "AMC1", CAMCDESCRIPTION = "Yearly", NAMOUNT = 300 });
            Assert.Equal(300.0, _Host.Table("getAMCChargesMaster", "AMC1").Rows[0]["NAMOUNT"]);
            Assert.NotEmpty(_Host.Table("getAMCFeesDescription").Rows);
        }

        [Fact]
        public void OpeningBalancesAreADebitOrACredit()
        {
            // One financial year and branch key both the save and the lookup below.
            var oYear = new modBranchwiseOpeningBalance { CFINANCIALYEAR = "2026-2027", CBRANCHCODE = "HO" };
            var vBalances = new List<modBranchwiseOpeningBalance> { new modBranchwiseOpeningBalance { CCLIENTBOID = BOID, NDEBIT = 120 } };
            // saveOpeningbal returns the saved balances as a DataTable. The single row carries the
            // 120 debit as a double.
            Assert.Equal(120.0, ((DataTable)_Host.Data("saveOpeningbal", oYear, vBalances)).Rows[0]["NDEBIT"]);
            // Adding a credit of 5 beside the debit of 120 makes the same row both a debit and a
            // credit, which saveOpeningBalanceDetails refuses.
            vBalances[0].NCREDIT = 5;
            Assert.EndsWith("is a debit or a credit, not both", _Host.Refusal("saveOpeningBalanceDetails", oYear, vBalances));
            Assert.Equal(BOID, _Host.Table("getOpeningBalanceDetails", oYear).Rows[0]["CCLIENTBOID"]);
        }

        [Fact]
        public void NewAccountsAreIssuedDISBooksWithOrWithoutInwardAndPrinted()
        {
            // Both accounts open today in branch HO, and getNewAccount below counts exactly these
            // two for today.
            _Host.Data("ClientMasterConfiguration", new modClientMaster { CCLIENTBOID = "1200000000000102", CCLIENTNAME = "New One", CBRANCHCODE = "HO", DOPENINGDATE = DateTime.Today });
            _Host.Data("ClientMasterConfiguration", new modClientMaster { CCLIENTBOID = "1200000000000103", CCLIENTNAME = "New Two", CBRANCHCODE = "HO", DOPENINGDATE = DateTime.Today });
            // One inwarded book, 901, of 25 slips starting at slip 20001, under tag AUTO.
            _Host.Data("InsertUpdateSlipbookInward", new modSlipbookInward { CSLIPBOOKTAG = "AUTO", NSTARTBOOKNO = 901, NNOOFBOOKS = 1, NSLIPSPERBOOK = 25, NSTARTSLIPNO = 20001 });
            Assert.Equal(1L, _Host.Table("getLeavesDetails", "AUTO").Rows[0]["NBOOKS"]);
            // Asking for 25-slip books under AUTO returns book 901.
            Assert.Equal(901L, _Host.Table("getDISBookDetails", 25, "AUTO").Rows[0]["NBOOKNO"]);
            Assert.Equal(2, _Host.Table("getNewAccount", DateTime.Today).Rows.Count);
            // Issues are passed to saveDISIssuenceDetails inside a ListContainer holding one list.
            var oIssues = new ListContainer();
            oIssues.Add(new List<modAssignSlip> { new modAssignSlip { CCLIENTBOID = "1200000000000102", NBOOKNO = 901 } });
            Assert.Equal("1 books issued", _Host.Data("saveDISIssuenceDetails", oIssues));
            // For the second account, the next book without inward under prefix W supplies the
            // book and start slip used to build oBook.
            DataRow dr = _Host.Table("getWithoutInBook", 25, "AUTO", "W").Rows[0];
            var oBook = new modAssignSlip { CCLIENTBOID = "1200000000000103", NBOOKNO = (long)dr["NBOOKNO"], CSLIPBOOKTAG = "AUTO", CPREFIX = "W", NSTARTSLIPNO = (long)dr["NSTARTSLIPNO"], NNOOFSLIPS = 25 };
            Assert.Equal("1 books issued without inward", _Host.Data("SaveDISwithout", new List<modAssignSlip> { oBook }));
            // Both new accounts now have books, so no account is left needing one without inward.
            Assert.Empty(_Host.Table("getNewAccWithoutIn", DateTime.Today, DateTime.Today).Rows);
            // Printing from book 901 to the book issued without inward covers the two issued
            // books.
            Assert.Equal(2, _Host.Table("getPDISBookDetails", new modPrintDISBookParam { CSLIPBOOKTAG = "AUTO", NFROMBOOKNO = 901, NTOBOOKNO = oBook.NBOOKNO }).Rows.Count);
        }

        [Fact]
        public void BSDAValuationsMoveAccountsToABSDAFeesCode()
        {
            // BSDA is set up as a fees code with a zero-rate AMC charge before any valuation names
            // it.
            _Host.Data("SaveCharges", new modChargeMaster { CFEESCODE = "BSDA", CCHARGECODE = "AMC", NRATE = 0 });
            _Host.Data("ClientMasterConfiguration", new modClientMaster { CCLIENTBOID = "1200000000000104", CCLIENTNAME = "Small", CBRANCHCODE = "HO" });
            // One valuation of 150000 dated today for a new account opened just for this test.
            var vValuations = new List<modBSDAMaster> { new modBSDAMaster { CCLIENTBOID = "1200000000000104", DVALUATIONDATE = DateTime.Today, NHOLDINGVALUE = 150000 } };
            // The save takes the list of BSDA fees codes together with the valuations and returns
            // a non-empty DataTable.
            Assert.NotEmpty(((DataTable)_Host.Data("saveBSDAValuationdata", new List<modFeesCodes> { new modFeesCodes { CFEESCODE = "BSDA" } }, vValuations)).Rows);
            Assert.NotEmpty(_Host.Table("getBSDAFeesDescription").Select("CFEESCODE = 'BSDA'"));
            // Updating with the BSDA code moves the valued account to it, and the returned row
            // carries CFEESCODE BSDA.
            Assert.Equal("BSDA", ((DataTable)_Host.Data("updateBSDAValuation", new modFeesCodes { CFEESCODE = "BSDA" }, vValuations)).Rows[0]["CFEESCODE"]);
            Assert.NotEmpty(_Host.Table("getBSDAValuationDetails", "BSDA").Rows);
            // F9 has no charges saved as a BSDA code, so the update is refused.
            Assert.Equal("Fees code F9 is not a BSDA fees code", _Host.Refusal("updateBSDAValuation", new modFeesCodes { CFEESCODE = "F9" }, vValuations));
        }
    }
}
