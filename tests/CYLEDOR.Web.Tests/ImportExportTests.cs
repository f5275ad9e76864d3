/*
 * Exercises ImportExportService operations through the shared site host, using files written into
 * the site's dbfiles folder and exports read back from its Downloads folder. The constructor seeds
 * three client accounts and three ISINs. Several tests chain operations: import, verify through
 * the data service, export, then re-import or apply responses. Each step checks the effect of the
 * one before it. Refusal cases check the start or end of the message the service gives back, and
 * every test uses its own account, ISIN and number ranges.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using CYLEDOR.Common.Controls;
using CYLEDOR.Web.Controllers;
using CYLEDOR.Web.Services;
using Ionic.Zip;
using Model;
using Model.Core;
using Model.Files;
using Model.Masters;
using Model.Masters.SetupAccounts.BoAccounts;
using Model.Masters.Slipbook;
using Model.Masters.ViewDetails;
using Model.Settings.SpiceGeneric.Debarred_Master;
using Model.Transactions;
using Model.Utility;
using Xunit;

namespace CYLEDOR.Web.Tests
{
    [Collection("Site")]
    public class ImportExportTests
    {
        /// <summary>
        /// Account numbers used only by this class. Only A is given an LD code, which the LD
        /// comparison test filters on.
        /// </summary>
        private const string A = "1200000000002401", B = "1200000000002402", C = "1200000000002403";
        private readonly SiteHost _Host;

        public ImportExportTests(SiteHost vHost)
        {
            _Host = vHost;
            // xUnit builds a new instance for every test, so this seeding runs before each one.
            // INSERT OR IGNORE keeps the ISIN rows from clashing on the repeats.
            foreach (string v in new[] { A, B, C })
                _Host.Client(new modClientMaster { CCLIENTBOID = v, CCLIENTNAME = "Iyer", CLDCODE = v == A ? "L2401" : null });
            _Host.Sql("INSERT OR IGNORE INTO ISIN (CISINCODE) VALUES ('INE24A'), ('INE24B'), ('INE24C')");
        }

        /// <summary>
        /// Call returns every result the operation hands back, Run the first of them, and Rows
        /// casts that first result to a DataTable.
        /// </summary>
        private object[] Call(string vName, params object[] vArgs) => _Host.Run(typeof(ImportExportService), vName, vArgs);
        private object Run(string vName, params object[] vArgs) => Call(vName, vArgs)[0];
        private DataTable Rows(string vName, params object[] vArgs) => (DataTable)Run(vName, vArgs);
        private string Refusal(string vName, params object[] vArgs) => _Host.Refusal(typeof(ImportExportService), vName, vArgs);
        /// <summary>
        /// Writes the text into dbfiles, where the import operations read CFILENAME from, and
        /// returns a descriptor naming that file and the import type.
        /// </summary>
        private modImportFiles Upload(string vName, string vText, string vType = null) { File.WriteAllText(_Host.Site + "dbfiles/" + vName, vText); return new modImportFiles { CFILENAME = vName, CIMPORTTYPE = vType }; }
        /// <summary>
        /// Export operations answer a file name relative to the site's Downloads folder.
        /// </summary>
        private string Downloaded(object vName) => File.ReadAllText(_Host.Site + "Downloads/" + vName);
        private static List<T> L<T>(params T[] vItems) => new List<T>(vItems);

        [Fact]
        public void MasterAndCommonFilesAreStoredAndLogged()
        {
            // The second result of an import is its count message.
            Assert.Equal("1 records of BP imported", Call("InsertImportMaster", Upload("i-bp.csv", "CBPID,CBPROLE\nIN24001,CM\n", "BP"), null)[1]);
            // The holding file has no header: account, ISIN, then 100, which the holding lookup
            // below shows as NFREEBALANCE.
            Call("InsertCommonImportFiles", Upload("i-hold.csv", A + ",INE24A,100,0,0,2028-01-05\n", "Holding"), null);
            Assert.Equal(100.0, _Host.Table("GetHolding", A, "INE24A").Rows[0]["NFREEBALANCE"]);
            // getTopOne for the Holding type names this file, showing the import was logged.
            Assert.Equal("i-hold.csv", Rows("getTopOne", "Holding").Rows[0]["CFILENAME"]);
            // One unknown account refuses the whole file. The reused name i-bad.csv is simply
            // overwritten by the next Upload.
            Assert.StartsWith("CCLIENTBOID 1200000000002499 does not exist", Refusal("InsertCommonImportFiles", Upload("i-bad.csv", "1200000000002499,INE24A\n", "Holding"), null));
            // The master import refuses the Instruction type whatever the file holds, here an
            // empty one.
            Assert.StartsWith("A file of Instruction is not", Refusal("InsertImportMaster", Upload("i-bad.csv", "", "Instruction"), null));
        }

        [Fact]
        public void ImportedInstructionsAreExportedInABatchAndAnswered()
        {
            // Gives A a balance of 50 in INE24B, so the transfer of 10 below has stock to draw on.
            _Host.Sql("INSERT OR REPLACE INTO Holding VALUES ('" + A + "', 'INE24B', 50, 0, 0, NULL)");
            modImportFiles oFile = Upload("i-tran.csv", "NINSTRUCTIONTYPE,CCLIENTBOID,CISINCODE,NQUANTITY,DEXECUTIONDATE,CCOUNTERBOID\n1," + A + ",INE24B,10,2028-03-01," + B);
            // The same file is refused by the pledge import, since its row is an off-market
            // instruction.
            Assert.StartsWith("A OffMarket instruction cannot be imported", Refusal("InsertImportPledge", oFile, null));
            object[] vImport = Call("InsertImportTransaction", oFile, null);
            Assert.StartsWith("1 instructions imported", (string)vImport[1]);
            // The first result of the transaction import is the table of new instructions. Its id
            // is verified next so that it can be exported.
            long vID = (long)((DataTable)vImport[0]).Rows[0]["NINSTRUCTIONID"];
            _Host.Data("GetVInstructionResult", new modVerifyInstruction { INSTRUCTIONIDS = L(vID) });
            Assert.Single(Rows("getExportInstructionList", new ParametersExportInstruction { DEXECUTIONDATE = new DateTime(2028, 3, 1) }).Select("NINSTRUCTIONID = " + vID));
            var oChosen = new TempExportInstruction { NINSTRUCTIONIDS = L(vID) };
            // The export is copied back into dbfiles so it can be re-imported below.
            File.Copy(_Host.Site + "Downloads/" + Run("ExportInstruction", oChosen), _Host.Site + "dbfiles/i-again.csv");
            string[] vLines = File.ReadAllLines(_Host.Site + "dbfiles/i-again.csv");
            // The NBATCHNO column of the exported row must equal the latest bulk export's NFILENO,
            // written inside double quotes.
            Assert.Equal("\"" + Rows("getBulkExportedFiles").Rows[0]["NFILENO"] + "\"", vLines[1].Split(',')[Array.IndexOf(vLines[0].Split(','), "NBATCHNO")]);
            // Once exported, the same ids are refused with a message that they are not verified.
            Assert.StartsWith("1 of the instructions are not verified", Refusal("ExportInstruction", oChosen));
            // Re-importing the exported file keeps the counter account B.
            Assert.Equal(B, ((DataTable)Call("InsertImportTransaction", new modImportFiles { CFILENAME = "i-again.csv" }, null)[0]).Rows[0]["CCOUNTERBOID"]);
            oFile = Upload("i-resp.csv", "NINSTRUCTIONID,CSTATUS\n" + vID + ",Executed");
            Assert.Equal("Executed", Rows("InsertImportResponse", oFile).Rows[0]["CSTATUS"]);
            // Applying the same response file a second time is refused with a message ending in
            // the instruction id.
            Assert.EndsWith(vID + " is not verified and exported", Refusal("InsertImportResponse", oFile));
            Assert.Contains(B, Downloaded(Run("getExOffMarketTransferBeneficiaryReg")));
        }

        [Fact]
        public void DematRequestsAreImportedAndExportedWithTheirDocuments()
        {
            DateTime vDay = new DateTime(2028, 4, 1);
            Run("ImportDemat", L(new modImportDematInstruction { CCLIENTBOID = C, CISINCODE = "INE24C", NQUANTITY = 5, DEXECUTIONDATE = vDay }));
            // The imported request is picked out of the pending list by account, type and entry
            // method. Its first column is used as the instruction id.
            DataRow dr = Rows("getBulkPendingInstruction", "HO", true).Select("CCLIENTBOID = '" + C + "' AND NINSTRUCTIONTYPE = 12 AND NENTRYMETHOD = 1")[0];
            _Host.Data("GetVInstructionResult", new modVerifyInstruction { INSTRUCTIONIDS = L((long)dr[0]) });
            // The entry time is moved onto the execution day so that the date-ranged export below
            // finds the request.
            _Host.Sql("UPDATE Instruction SET DENTRYDATE = '2028-04-01 10:00:00' WHERE NINSTRUCTIONID = " + dr[0]);
            Assert.Contains(C, Downloaded(Run("getExDematRemat")));
            Assert.Contains(C, Downloaded(Run("ExportDematRemat", new TempExportDematRemat { NINSTRUCTIONTYPE = InstructionType.Demat, DFROMDATE = vDay, DTODATE = vDay })));
        }

        [Fact]
        public void ReadyInstructionsOfADPAreExportedInBulk()
        {
            // A verified instruction is written straight into the table, so it shows up in the
            // bulk export list.
            _Host.Sql("INSERT OR REPLACE INTO Instruction (NINSTRUCTIONID, CCLIENTBOID, CSTATUS) VALUES (24001, '" + C + "', 'Verified')");
            Assert.NotEmpty(Rows("getBulkExportInstruction", "HO", false).Select("NINSTRUCTIONID = 24001"));
            Assert.Equal("i-bulk.csv", Run("setBulkExportInstruction", C, "i-bulk.csv"));
            // A second bulk export for the same account is refused, because nothing is left to
            // export.
            Assert.StartsWith("There is nothing", Refusal("setBulkExportInstruction", C, "i-bulk.csv"));
            // The statement passed is run and answered with its row count, which also removes the
            // instruction written above.
            Assert.Equal("1 records updated", Run("ImportAutoResponse", "DELETE FROM Instruction WHERE NINSTRUCTIONID = 24001"));
        }

        [Fact]
        public void ListsOfRecordsAreStoredInTheirTables()
        {
            Assert.Equal("1 ISINs imported", Run("ImportCDSLISINMaster", L(new modCDSLISINMaster { CISINCODE = "INE24E" })));
            // Rows without CISINCODE are refused, and a sector update for an ISIN absent from the
            // table is refused.
            Assert.Equal("CISINCODE is required", Refusal("ImportCDSLISINMaster", L(new modCDSLISINMaster { CISINNAME = "E" })));
            Assert.Equal("CISINCODE INE24Z does not exist in ISIN", Refusal("UpdateISINSector", L(new modISINSector { CISINCODE = "INE24Z" })));
            var dt = new DataTable();
            dt.Columns.Add("CPAN");
            dt.Columns.Add("CORDERNO");
            dt.Rows.Add("DEBAR2401D", "SEBI/24");
            // The debarred list is sent as a serialized DataTable.
            Run("ImportDebarredMaster", Serialization.Server.Serialize(dt));
            // Looking up the debarred PAN is then refused with a message ending in its order
            // number.
            Assert.EndsWith("SEBI/24", _Host.Refusal("FillClientPan", "DEBAR2401D", ""));
        }

        [Fact]
        public void AccountsTakeTheFlaggedFieldsOfAFile()
        {
            Upload("i-clients.csv", "CCLIENTBOID,CEMAILID,CMOBILENO\n" + C + ",iyer@localhost,98");
            // Only flagged fields are copied, so CEMAILID is taken from the file while CMOBILENO
            // stays null. An empty flag list is refused.
            Assert.Equal("1 accounts updated", Run("ImportBulkClientData", L(new modBulkImportFlag { CFIELDNAME = "CEMAILID" }), "i-clients.csv"));
            Assert.Equal(DBNull.Value, Rows("BOClientDetails", C).Rows[0]["CMOBILENO"]);
            Assert.StartsWith("Flag the fields", Refusal("ImportBulkClientData", L<modBulkImportFlag>(), "i-clients.csv"));
            Assert.Contains("iyer@localhost", Downloaded(Run("getExportFile", new modExportBODetails { CCLIENTBOID = C })));
        }

        [Fact]
        public void ChargesArePostedOnceAMonthAndBSDAFlagsExported()
        {
            // The CAS file is read into one row per line.
            Assert.Single(Rows("uploadCASCharge", new modCASChargeImportParam { CFILENAME = Upload("i-cas.csv", A + ",,25").CFILENAME }).Rows);
            var oCAS = L(new modCASChargeImport { CCLIENTBOID = A, NAMOUNT = 25 });
            Assert.Equal("1 CAS charges posted", Run("SaveCAS", oCAS, new DateTime(2028, 4, 10), "CAS"));
            // CAS posts once per account per month, so a second date in the same month is refused.
            Assert.EndsWith("is already charged for its CAS of Apr-2028", Refusal("SaveCAS", oCAS, new DateTime(2028, 4, 20), "CAS"));
            // Sets up charge code 2401, which the additional charges name by number. An unknown
            // code is refused.
            _Host.Data("SaveCharges", new modChargeMaster { CFEESCODE = "F24", CCHARGECODE = "2401", NRATE = 1 });
            var oCharges = L(new modAdditionalCharges { CCLIENTBOID = A, NAMOUNT = 15 });
            Assert.Equal("1 additional charges posted", Run("saveAdditionalChargesDetails", 2401, DateTime.Today, oCharges));
            Assert.Equal("There is no charge 2499", Refusal("saveAdditionalChargesDetails", 2499, DateTime.Today, oCharges));
            Assert.Single(Rows("uploadBulkBSDA", Upload("i-bsda.csv", A).CFILENAME).Rows);
            Assert.Contains(A, Downloaded(Run("getBulkBSDAExport", "Y", A, "")));
        }

        [Fact]
        public void DISAndClientModificationsAreExportedAndAnswered()
        {
            // One DIS book of five slips is inwarded and then assigned to B on the day the export
            // covers.
            _Host.Data("InsertUpdateSlipbookInward", new modSlipbookInward { CSLIPBOOKTAG = "DIS", NSTARTBOOKNO = 2401, NNOOFBOOKS = 1, NSLIPSPERBOOK = 5, NSTARTSLIPNO = 240001 });
            _Host.Data("SaveAssignAllSlipBookRecords", new modAssignSlip { CCLIENTBOID = B, NBOOKNO = 2401, DASSIGNDATE = new DateTime(2028, 5, 2) });
            Assert.Contains(B, Downloaded(Run("ExportDIS", new modDisExport { DFROMDATE = new DateTime(2028, 5, 2), DTODATE = new DateTime(2028, 5, 2) })));
            // A response for a book that was never exported is refused.
            Assert.Equal("DIS 2499 was not exported", Refusal("SaveDISResponse", L(new DISResponse { NBOOKNO = 2499 })));
            _Host.Data("ConfigClientModification", new modClientModofication { NREQUESTNO = 2401, CCLIENTBOID = B, CMOBILENO = "9824" });
            // The verification file holds the request number and its new status.
            _Host.Data("SaveBoModifyVerifyReject", Upload("i-modify.txt", "2401,Verified").CFILENAME);
            Assert.NotEmpty(Rows("getClientModification").Select("NREQUESTNO = 2401"));
            Assert.Contains("9824", Downloaded(Run("setClientModification", new modExportClientModificationDetails { NREQUESTNOS = L(2401L) })));
            // The imported result sets CEXPORTSTATUS on the request, as read back below.
            Run("UpdateClientModRpt", L(new modClientModRptImpt { NREQUESTNO = 2401, CSTATUS = "Accepted" }));
            Assert.Equal("Accepted", Rows("getClientModificationDetails", B, 2401L).Rows[0]["CEXPORTSTATUS"]);
        }

        [Fact]
        public void POAMappingsAreImportedRegisteredAndSigned()
        {
            _Host.Data("SavePOAMasterCorporate", new modPOAMasterCorporate { CPOAID = "POA24", CPOANAME = "P", CPOATYPE = "DDPI" });
            // The mapping file pairs account A with POA24.
            Run("InsertPOATargetClientMapping", Upload("i-poa.csv", A + ",POA24").CFILENAME);
            Assert.Contains(A, Downloaded(Run("getExportPOAClientMappingList", new modExportPOAClientMapping { CPOAID = "POA24" })));
            var oUser = _Host.User("admin");
            oUser.COUTPUTFOLDERPATH = "output/";
            // With the user's COUTPUTFOLDERPATH set, the export answers a path that starts with
            // that folder. This call passes user, token and serialized argument to the host
            // explicitly.
            Assert.StartsWith("output/", (string)_Host.Call(typeof(ImportExportService), "getExportPOAClientMappingList", oUser, _Host.Token("admin"), SiteHost.Bytes(new modExportPOAClientMapping { CPOAID = "POA24" }))[0]);
            var oMapping = L(new modSpicePOAReg { CCLIENTBOID = A, CPOAID = "POA24", CSTATUS = "Registered" });
            // Registration is refused until the mapping is verified, which the utility call below
            // does.
            Assert.StartsWith("Only verified", Refusal("UpdateSpicePOAReg", oMapping));
            _Host.Utility("setClientSpicePOAVerification", L(new modClientSpicePOAVerification { CCLIENTBOID = A, CPOAID = "POA24", CVERIFIED = "Y" }));
            // Both batch number operations must answer the same value.
            Assert.Equal(Run("getBatchNo"), Run("getBatchNumber"));
            Assert.Contains("POA24", Downloaded(Run("UpdateSpicePOAReg", oMapping)));
        }

        [Fact]
        public void SignaturesAndScannedSlipsComeInZips()
        {
            // Gives C an instruction with prefix I, slip 24002 and batch 2402, so I24002 names a
            // known slip, while the entry named after A names an account.
            _Host.Sql("INSERT OR REPLACE INTO Instruction (NINSTRUCTIONID, CCLIENTBOID, CPREFIX, NSLIPNO, NBATCHNO) VALUES (24002, '" + C + "', 'I', 24002, 2402)");
            using (var oZip = new ZipFile())
            {
                oZip.AddEntry(A + ".jpg", new byte[] { 1 });
                oZip.AddEntry("I24002.jpg", new byte[] { 2 });
                oZip.Save(_Host.Site + "dbfiles/i-images.zip");
            }
            // Read as signatures, the second zip entry is refused because I24002 is no account.
            // The first entry is saved and read back through getSignature.
            Assert.Equal("There is no account I24002", Rows("SetCorporateSignature", "i-images.zip", "Client").Rows[1]["CSTATUS"]);
            Assert.Equal(new byte[] { 1 }, Rows("getSignature", "POA24", A).Rows[0]["PSIGNATURE"]);
            // An image file named after an account is saved as that account's signature.
            Assert.EndsWith(B + " saved", (string)Run("UploadCorporateSign", Upload(B + ".png", "4").CFILENAME));
            // Read as DIS scans, the second entry matches one instruction.
            Assert.Equal(1L, Rows("getImportDISScanImage", new modImportFiles { CFILENAME = "i-images.zip" }).Rows[1]["NINSTRUCTIONS"]);
            // Exporting batch 2402 zips the slip image under its prefix and slip number.
            using (ZipFile oZip = ZipFile.Read(_Host.Site + "Downloads/" + Run("ExportDISScannedImages", new modDisExport { NBATCHNO = 2402 })))
                Assert.Equal("I24002.jpg", oZip[0].FileName);
        }

        [Fact]
        public void HoldingsAreExportedAndReconciledWithInstructionsAndLD()
        {
            // Holdings of 30 for A and 8 for B on the same day, plus an executed instruction of 8
            // for B in that ISIN.
            _Host.Sql("INSERT OR REPLACE INTO Holding VALUES ('" + A + "', 'INE24C', 30, 0, 0, '2028-06-01 10:00'), ('" + B + "', 'INE24C', 8, 0, 0, '2028-06-01 10:00');"
                + "INSERT OR REPLACE INTO Instruction (NINSTRUCTIONID, NINSTRUCTIONTYPE, CCLIENTBOID, CISINCODE, NQUANTITY, CSTATUS) VALUES (24003, 12, '" + B + "', 'INE24C', 8, 'Executed')");
            DateTime vDay = new DateTime(2028, 6, 1);
            Assert.NotEmpty(Rows("getHoldingDate", vDay, vDay).Rows);
            Assert.Contains(B, Downloaded(Run("ExportHolding", vDay, "HO", false)));
            // The transaction export refuses the type Gift.
            Assert.EndsWith("type Gift", Refusal("ExportTranMiles", "", vDay, vDay, "Gift", ""));
            // Reconciliation reports only A's row for this ISIN.
            Assert.Equal(A, Assert.Single(Rows("getReconcile", new modTranscationHoldingComparison()).Select("CISINCODE = 'INE24C'"))["CCLIENTBOID"]);
            // A's LD code from the constructor appears in the LD comparison together with its
            // INE24C holding.
            Assert.NotEmpty(Rows("getLDDematComparisonDetails", new modLDDematComparison()).Select("CLDCODE = 'L2401' AND CISINCODE = 'INE24C'"));
        }

        [Fact]
        public void BankStatementsMarginPledgesAndValuationsAreImported()
        {
            // Configures account BANK24 so that the statement rows below can name it.
            _Host.Data("GeneralAccountsConfiguration", "", "BANK24", "Bank 24", "", "", "", "");
            // The fifth field of the statement line, 500, comes back as NCREDIT.
            Assert.Equal(500.0, Rows("InsertImportBankStatement", Upload("i-bank.csv", "BANK24,2028-08-01,CHQ24,0,500")).Rows[0]["NCREDIT"]);
            _Host.Sql("INSERT OR IGNORE INTO BP (CBPID) VALUES ('IN24002')");
            // The last column is the clearing member, left empty here and appended per case.
            string vPledge = "NINSTRUCTIONTYPE,CCLIENTBOID,CISINCODE,NQUANTITY,DEXECUTIONDATE,CCMBPID\n9," + C + ",INE24C,1,2028-08-01,";
            Assert.Equal("IN24002", Rows("InsertMarginPledge", Upload("i-margin.csv", vPledge + "IN24002")).Rows[0]["CCMBPID"]);
            // Without a clearing member the pledge is refused.
            Assert.StartsWith("The margin pledge of " + C + " names no clearing member", Refusal("InsertMarginPledge", Upload("i-margin.csv", vPledge)));
            Assert.Single(Rows("getBSDAImportData", new modBSDAValuationParam { CFILENAME = Upload("i-bsdaval.csv", A + ",2028-03-31,5000").CFILENAME }).Rows);
        }
    }
}
