/*
 * Imports uploaded files into the database and reports on past uploads. Table imports go through
 * ImportTable, which admits only the import types each public entry lists; instruction files go
 * through Instructions, and response files update exported instructions one by one. Zip uploads
 * are extracted by Unzip before each image is matched to a slip, account or POA. Files are read
 * relative to the current user's DBFileDirectory, and most methods answer a zipped table of what
 * was stored.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using CYLEDOR.Web.Controllers;
using Ionic.Zip;
using Model;
using Model.Files;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer
{
    public class bllImportFiles : bllBase
    {
        public bllImportFiles(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass InsertImportMaster(modImportFiles voImportFile, string vLDConnection, out string vResultMsg)
        {
            // Only these six import types pass ImportTable; any other, such as Holding, is refused
            // here and belongs to InsertCommonImportFiles.
            return ImportTable(voImportFile, out vResultMsg, "ISIN", "BP", "Settlement", "Bank", "RTA", "BannedPoor");
        }

        // The uploaded file of the table its import type names, one of those given.
        private modZipClass ImportTable(modImportFiles voImportFile, out string vMessage, params string[] vTables)
        {
            // A null import type becomes "" and is refused, since no list holds it.
            if (!vTables.Contains(voImportFile.CIMPORTTYPE ?? ""))
                throw Refuse("A file of " + voImportFile.CIMPORTTYPE + " is not imported here");
            DataTable dt = StoreRows(ReadTable(voImportFile.CFILENAME, voImportFile.CIMPORTTYPE), voImportFile.CFILENAME);
            // Example: 120 rows stored from a Bank file give "120 records of Bank imported".
            vMessage = dt.Rows.Count + " records of " + voImportFile.CIMPORTTYPE + " imported";
            return ZipWithSerialization(dt);
        }

        public modZipClass InsertPOATargetClientMapping(string vFileName1, out string vresultMessage)
        {
            // The request is built here with type ClientPOA, the only type this call admits.
            return ImportTable(new modImportFiles { CFILENAME = vFileName1, CIMPORTTYPE = "ClientPOA" }, out vresultMessage, "ClientPOA");
        }

        public modZipClass InsertCommonImportFiles(modImportFiles voImportFile, string vLDConnection, out string vResultMsg)
        {
            return ImportTable(voImportFile, out vResultMsg, "Holding", "ClientMaster", "ClientUCC");
        }

        public modZipClass InsertImportTransaction(modImportFiles voImportFile, string vLDConnection, out string vresultMessage)
        {
            // Admits the instruction types whose numeric values are 1 through 8.
            return Instructions(voImportFile, "Transaction", out vresultMessage, Array.ConvertAll(new[] { 1, 2, 3, 4, 5, 6, 7, 8 }, t => (InstructionType)t));
        }

        public modZipClass InsertImportPledge(modImportFiles voImportFile, string vLDConnection, out string vresultMessage)
        {
            return Instructions(voImportFile, "Pledge", out vresultMessage, InstructionType.Pledge, InstructionType.Unpledge, InstructionType.Invocation);
        }

        private modZipClass Instructions(modImportFiles voImportFile, string vKind, out string vMessage, params InstructionType[] vTypes)
        {
            // Every file is read as the Instruction table; vKind and vTypes tell
            // ImportInstructions which import this is and which instruction types it may hold.
            DataTable dt = ImportInstructions(Records<modInstruction>(ReadTable(voImportFile.CFILENAME, "Instruction")), vKind, voImportFile.CFILENAME, vTypes);
            // The import number comes from the first stored row: 3 rows with NIMPORTNO 17 give "3
            // instructions imported as import 17". With no rows the suffix is left out, so row 0
            // is never read.
            vMessage = dt.Rows.Count + " instructions imported" + (dt.Rows.Count > 0 ? " as import " + dt.Rows[0]["NIMPORTNO"] : "");
            return ZipWithSerialization(dt);
        }

        public modZipClass InsertImportResponse(modImportFiles voImportFile)
        {
            // Headed NINSTRUCTIONID,CSTATUS,CREFERENCENO,CREJECTIONCODE; a status Executed or Rejected.
            List<modInstruction> vRows = Records<modInstruction>(ReadTable(voImportFile.CFILENAME, "Instruction"));
            Atomic(() =>
            {
                foreach (modInstruction r in vRows)
                {
                    // The status is checked before any update of that row, so a bad status refuses
                    // with nothing of that instruction changed.
                    if (r.CSTATUS != "Executed" && r.CSTATUS != "Rejected")
                        throw Refuse("The response of instruction " + r.NINSTRUCTIONID + " is Executed or Rejected");
                    // One update both stores the reference, keeping the old one when the response
                    // has none, and proves the instruction is Verified and already in a batch.
                    // Zero rows changed means it was not, and the file is refused.
                    if (ExecuteNonQuery("UPDATE Instruction SET CREFERENCENO = IFNULL(?, CREFERENCENO) WHERE NINSTRUCTIONID = ? AND CSTATUS = 'Verified' AND NBATCHNO IS NOT NULL", r.CREFERENCENO, r.NINSTRUCTIONID) == 0)
                        throw Refuse("Instruction " + r.NINSTRUCTIONID + " is not verified and exported");
                    // A rejection goes through SetInstructionStatus from Verified with its
                    // rejection code; an execution only sets the status.
                    if (r.CSTATUS == "Rejected")
                        SetInstructionStatus(r.NINSTRUCTIONID.Value, "Verified", "Rejected", r.CREJECTIONCODE);
                    else
                        ExecuteNonQuery("UPDATE Instruction SET CSTATUS = 'Executed' WHERE NINSTRUCTIONID = ?", r.NINSTRUCTIONID);
                }
                return LogFile("Response", "Import", voImportFile.CFILENAME, vRows.Count);
            });
            // Answers the file's instructions as they now stand, passing their IDs as a JSON list
            // that json_each turns into rows.
            return ZipQuery("SELECT * FROM Instruction WHERE NINSTRUCTIONID IN (SELECT value FROM json_each(?))", JsonList(vRows.Select(r => r.NINSTRUCTIONID)));
        }

        public string ImportAutoResponse(string vOracleQuery)
        {
            return ExecuteNonQuery(vOracleQuery) + " records updated";
        }

        public modZipClass getBankName(modUsers vCurrentUser)
        {
            return ZipQuery("SELECT * FROM Bank ORDER BY CBANKNAME");
        }

        public modZipClass getRecentUpload(string voFileType, string vImportType, DateTime vstartDate)
        {
            // An empty or null type filter matches every row, since IFNULL(?, '') IN ('', column)
            // holds for '' or an equal value. Because .Date drops the time, a start of 10:30 still
            // includes that whole day.
            return ZipQuery("SELECT * FROM FileLog WHERE IFNULL(?, '') IN ('', CFILETYPE) AND IFNULL(?, '') IN ('', CIMPORTTYPE) AND DFILEDATE >= ? ORDER BY NFILENO DESC", voFileType, vImportType, vstartDate.Date);
        }

        public modZipClass getTopOne(string voFileType)
        {
            // The latest upload of one file type is the one with the highest NFILENO.
            return ZipQuery("SELECT * FROM FileLog WHERE CFILETYPE = ? ORDER BY NFILENO DESC LIMIT 1", voFileType);
        }

        public modZipClass InsertImportBankStatement(modImportFiles voImportFile)
        {
            string vMessage;
            // The type is set on the caller's object so that ImportTable admits it; the count
            // message is dropped.
            voImportFile.CIMPORTTYPE = "BankStatement";
            return ImportTable(voImportFile, out vMessage, "BankStatement");
        }

        public modZipClass getImportDISScanImage(modImportFiles voImportFile)
        {
            // A zip of DIS images named by slip (A1001.jpg), kept in DISScan; answers each with its slip's instructions.
            DataTable dt = new DataTable();
            dt.Columns.Add("CFILENAME");
            dt.Columns.Add("NINSTRUCTIONS", typeof(long));
            // Each file counts the instructions whose prefix, with null read as empty, joined to
            // the slip number equals the file name without its extension. A1001.jpg matches prefix
            // A with slip 1001, and a file with no match gets 0.
            foreach (string vFile in Unzip(voImportFile.CFILENAME, _CurrentUser.DBFileDirectory + "DISScan/"))
                dt.Rows.Add(vFile, ExecuteScalar("SELECT COUNT(*) FROM Instruction WHERE IFNULL(CPREFIX, '') || NSLIPNO = ?", Path.GetFileNameWithoutExtension(vFile)));
            // The log records the number of images, not the number of matched instructions.
            LogFile("DISScan", "Import", voImportFile.CFILENAME, dt.Rows.Count);
            return ZipWithSerialization(dt);
        }

        private List<string> Unzip(string vFileName, string vFolder)
        {
            using (ZipFile oZip = ZipFile.Read(_CurrentUser.DBFileDirectory + vFileName))
            {
                oZip.ExtractAll(vFolder, ExtractExistingFileAction.OverwriteSilently);
                // ToList builds the names before the using block disposes the zip. Directory
                // entries are skipped, and names keep any folder path inside the zip.
                return oZip.Entries.Where(e => !e.IsDirectory).Select(e => e.FileName).ToList();
            }
        }

        public modZipClass SetCorporateSignature(string vFileName, string vImportType, string vData)
        {
            // A zip of signatures named by BOID (by POA ID for the type POA), extracted into the folder vData.
            DataTable dt = new DataTable();
            dt.Columns.Add("CFILENAME");
            dt.Columns.Add("CSTATUS");
            string vFolder = _CurrentUser.DBFileDirectory + vData + "/";
            foreach (string vFile in Unzip(vFileName, vFolder))
                dt.Rows.Add(vFile, Signature(vFolder + vFile, vImportType));
            return ZipWithSerialization(dt);
        }

        private string Signature(string vPath, string vImportType)
        {
            string vKey = Path.GetFileNameWithoutExtension(vPath);
            byte[] vImage = File.ReadAllBytes(vPath);
            // Only the type POA writes POASignature. The insert copies the POA's name and inserts
            // nothing when no POA has that ID, which gives the "There is no POA" answer. Any other
            // type updates ClientMaster by BOID.
            if (vImportType == "POA")
                return ExecuteNonQuery("INSERT OR REPLACE INTO POASignature (CPOAID, CSIGNATORYNAME, PSIGNATURE) SELECT CPOAID, CPOANAME, ? FROM POA WHERE CPOAID = ?", vImage, vKey) > 0 ? "Saved" : "There is no POA " + vKey;
            return ExecuteNonQuery("UPDATE ClientMaster SET PSIGNATURE = ? WHERE CCLIENTBOID = ?", vImage, vKey) > 0 ? "Saved" : "There is no account " + vKey;
        }

        public string UploadCorporateSign(string vFileName)
        {
            // One signature image, named by its account's BOID.
            string vStatus = Signature(_CurrentUser.DBFileDirectory + vFileName, "Client");
            // Unlike SetCorporateSignature, a missing account throws here instead of being
            // reported in a row.
            if (vStatus != "Saved")
                throw Refuse(vStatus);
            return "Signature of account " + Path.GetFileNameWithoutExtension(vFileName) + " saved";
        }

        public string SaveDISResponse(List<DISResponse> vList)
        {
            // Each response becomes three strings in this order: book number, status and remarks.
            return Respond("DIS", vList.Select(r => new[] { r.NBOOKNO.ToString(), r.CSTATUS, r.CREMARKS }));
        }

        public modZipClass gettetingRecords(string vcapacity)
        {
            // A null capacity converts to 0 and gives no rows; a non-numeric one throws
            // FormatException.
            return ZipQuery("SELECT * FROM ClientMaster ORDER BY CCLIENTBOID LIMIT ?", Convert.ToInt32(vcapacity));
        }

        public modZipClass gettetingRecords1(string vcapacity)
        {
            return ZipQuery("SELECT * FROM SlipBook ORDER BY NBOOKNO LIMIT ?", Convert.ToInt32(vcapacity));
        }
    }
}
