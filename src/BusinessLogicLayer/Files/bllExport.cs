/*
 * Lists and exports depository instructions, slip books, holdings, scanned slips and client
 * modifications. Instruction lists share the Ready condition (verified, no batch number), so an
 * instruction leaves them once its batch is set. Exports re-check their conditions and refuse when
 * fewer rows return than keys were asked for. Holdings exports go through Holdings and bulk lists
 * go through Bulk. The files go out through ExportRows, except the scanned slips, which are zipped
 * here and logged with LogFile. Date ranges run to just before the day after the last day.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using CYLEDOR.Common.Controls;
using Ionic.Zip;
using Model;
using Model.Core;
using Model.Files;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Files
{
    public class bllExport : bllBase
    {
        public bllExport(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getExportInstructionList(ParametersExportInstruction vexportInstruction)
        {
            // A null filter turns itself off. IFNULL(?, NINSTRUCTIONTYPE) compares the column with
            // itself, a null date skips the date test, and an empty or null maker passes every
            // row.
            return ZipQuery("SELECT * FROM Instruction i WHERE " + Ready + " AND IFNULL(?, NINSTRUCTIONTYPE) = NINSTRUCTIONTYPE AND (? IS NULL OR date(DEXECUTIONDATE) = date(?)) AND IFNULL(?, '') IN ('', CENTEREDBY)",
                (int?)vexportInstruction.NINSTRUCTIONTYPE, vexportInstruction.DEXECUTIONDATE, vexportInstruction.DEXECUTIONDATE, vexportInstruction.CENTEREDBY);
        }

        public string chkSpeedEFormat(modUsers vCurrentUser)
        {
            // Speed-e is NSDL's, whose DP IDs begin with IN.
            return Convert.ToString(vCurrentUser.DPID).StartsWith("IN") ? "Y" : "N";
        }

        public string ExportInstruction(TempExportInstruction vexportInstruction)
        {
            // The IDs bind as one JSON array that json_each expands, and Ready drops any ID that
            // is unverified or already batched.
            DataTable dt = GetDataTable("SELECT * FROM Instruction i WHERE NINSTRUCTIONID IN (SELECT value FROM json_each(?)) AND " + Ready, JsonList(vexportInstruction.NINSTRUCTIONIDS));
            // A shortfall means some IDs matched no ready row. For example, five IDs with three
            // ready rows refuse with "2 of the instructions". Repeated IDs also come up short,
            // since IN matches each row once.
            if (dt.Rows.Count < vexportInstruction.NINSTRUCTIONIDS.Count)
                throw Refuse(vexportInstruction.NINSTRUCTIONIDS.Count - dt.Rows.Count + " of the instructions are not verified or are already exported");
            return ExportRows("Instruction", dt, true);
        }

        public modZipClass getMaker(InstructionType vinstructionType)
        {
            // The LEFT JOIN keeps makers who have no Users row, with CUSERNAME null.
            return ZipQuery("SELECT DISTINCT CENTEREDBY, u.CUSERNAME FROM Instruction i LEFT JOIN Users u ON u.CLOGINNAME = i.CENTEREDBY WHERE NINSTRUCTIONTYPE = ? AND " + Ready, (int)vinstructionType);
        }

        public modZipClass getExportRecords(TempExportDematRemat vExportParameters)
        {
            return ZipWithSerialization(DematRemat(vExportParameters));
        }

        /// <summary>
        /// This uses the same DematRemat selection as getExportRecords, so the file holds the rows
        /// the preview showed, if none changed in between.
        /// </summary>
        public string ExportDematRemat(TempExportDematRemat vexportParameter)
        {
            return ExportRows("Instruction", DematRemat(vexportParameter), true);
        }

        public modZipClass getRematEntryDate(modUsers vCurrentUser)
        {
            return ZipQuery("SELECT DISTINCT date(DENTRYDATE) AS DENTRYDATE FROM Instruction i WHERE NINSTRUCTIONTYPE = ? AND " + Ready, (int)InstructionType.Remat);
        }

        public string ExportDIS(modDisExport vDisExport)
        {
            // The slip books assigned in the period and not yet exported.
            return ExportRows("DIS", GetDataTable("SELECT * FROM SlipBook b WHERE DASSIGNDATE >= ? AND DASSIGNDATE < ? AND NOT EXISTS (SELECT 1 FROM Exported WHERE CKIND = 'DIS' AND CKEY = CAST(b.NBOOKNO AS TEXT))",
                vDisExport.DFROMDATE.Date, vDisExport.DTODATE.Date.AddDays(1)), true);
        }

        public string ExportHolding(DateTime vHoldingDate, string vSegmentAc, bool vIsPOAClient)
        {
            // Holdings by the date, of the branch vSegmentAc (all where none), of POA accounts where asked.
            return Holdings("Holding", null, "h.DHOLDINGDATE < ? AND IFNULL(?, '') IN ('', c.CBRANCHCODE) AND (? = 0 OR EXISTS (SELECT 1 FROM ClientPOA p WHERE p.CCLIENTBOID = h.CCLIENTBOID))",
                vHoldingDate.Date.AddDays(1), vSegmentAc, vIsPOAClient ? 1 : 0);
        }

        public modZipClass GetHoldingDates(DateTime vStartDate, DateTime vEndDate)
        {
            // The end date becomes the next midnight and is excluded. For example, 1 to 31 March
            // covers from 1 March 00:00 up to just before 1 April.
            return ZipQuery("SELECT DISTINCT date(DHOLDINGDATE) AS DHOLDINGDATE FROM Holding WHERE DHOLDINGDATE >= ? AND DHOLDINGDATE < ? ORDER BY 1 DESC", vStartDate.Date, vEndDate.Date.AddDays(1));
        }

        public string ExportTranMiles(string vGroupcode, DateTime vStartDate, DateTime vEndDate, string vTranType, string vOutputFileName)
        {
            // The family group's instructions of the period and type (all where none).
            InstructionType vType = 0;
            // An empty type leaves vType at 0, which "? IN (0, NINSTRUCTIONTYPE)" reads as every
            // type. A non-empty name must parse to an InstructionType, ignoring case.
            if (!string.IsNullOrWhiteSpace(vTranType) && !Enum.TryParse(vTranType, true, out vType))
                throw Refuse("There is no transaction type " + vTranType);
            return ExportRows("Miles", GetDataTable("SELECT i.*, c.CCLIENTNAME FROM Instruction i JOIN ClientMaster c ON c.CCLIENTBOID = i.CCLIENTBOID WHERE i.CSTATUS IN ('Verified', 'Executed') "
                + "AND IFNULL(?, '') IN ('', c.CFAMILYCODE) AND i.DEXECUTIONDATE >= ? AND i.DEXECUTIONDATE < ? AND ? IN (0, i.NINSTRUCTIONTYPE) ORDER BY i.NINSTRUCTIONID",
                vGroupcode, vStartDate.Date, vEndDate.Date.AddDays(1), (int)vType), false, vOutputFileName);
        }

        public string ExportHoldingMiles(string vGroupcode, DateTime vHolding, string vOutputFileName)
        {
            // Covers holdings up to the end of vHolding, for every family when vGroupcode is
            // empty, under the caller's file name.
            return Holdings("Miles", vOutputFileName, "IFNULL(?, '') IN ('', c.CFAMILYCODE) AND h.DHOLDINGDATE < ?", vGroupcode, vHolding.Date.AddDays(1));
        }

        public modZipClass getBulkExportInstruction(string vBranchCode, bool vIsExportAll)
        {
            return Bulk(Ready, vBranchCode, vIsExportAll);
        }

        public modZipClass getBulkPendingInstruction(string vBranchCode, bool vIsExportAll)
        {
            // Lists instructions still at Entered status, using the same branch rule as
            // getBulkExportInstruction.
            return Bulk("i.CSTATUS = 'Entered'", vBranchCode, vIsExportAll);
        }

        public modZipClass getBulkExportedFiles()
        {
            // Returns only the 100 latest instruction export files, newest file number first.
            return ZipQuery("SELECT * FROM FileLog WHERE CFILETYPE = 'Instruction' AND CIMPORTTYPE = 'Export' ORDER BY NFILENO DESC LIMIT 100");
        }

        public string setBulkExportInstruction(string vDpId, string vFileName)
        {
            // The instructions ready of the DP's accounts, whose BOIDs begin with its DP ID.
            return ExportRows("Instruction", GetDataTable("SELECT * FROM Instruction i WHERE " + Ready + " AND CCLIENTBOID LIKE ? || '%'", vDpId), true, vFileName);
        }

        public string ExportDISScannedImages(modDisExport vDisExport)
        {
            // The scanned slips (getImportDISScanImage) of the batch, in one zip.
            string vFolder = _CurrentUser.DBFileDirectory + "DISScan/";
            // A slip's file name stem is its prefix, empty where null, joined to its number. For
            // example, prefix AB and slip 1042 give AB1042.
            List<string> vSlips = GetDataTable("SELECT DISTINCT IFNULL(CPREFIX, '') || NSLIPNO FROM Instruction WHERE NBATCHNO = ? AND NSLIPNO IS NOT NULL", vDisExport.NBATCHNO).Rows.Cast<DataRow>().Select(dr => Convert.ToString(dr[0])).ToList();
            // CreateDirectory returns the folder whether or not it already existed, so a first run
            // finds no files rather than throwing. Only files whose name without extension matches
            // a slip of the batch are kept.
            string[] vImages = Directory.CreateDirectory(vFolder).GetFiles().Select(f => f.FullName).Where(f => vSlips.Contains(Path.GetFileNameWithoutExtension(f))).ToArray();
            if (vImages.Length == 0)
                throw Refuse("There is no scanned DIS of batch " + vDisExport.NBATCHNO);
            string vZip = getFileName() + ".zip";
            using (ZipFile oZip = new ZipFile())
            {
                // Passing false and an empty path stores the images flat at the zip's root,
                // without their folder paths.
                oZip.AddFiles(vImages, false, "");
                oZip.Save(getDownloadPath(vZip));
            }
            // The log records the zip's name and the number of images in it.
            LogFile("DISScan", "Export", vZip, vImages.Length);
            return vZip;
        }

        public string ExportHoldingODIN(modDisExport vDisExport)
        {
            return Holdings("ODIN", null, "IFNULL(?, '') IN ('', c.CBRANCHCODE)", vDisExport.CBRANCHCODE);
        }

        public modZipClass getClientModification()
        {
            // Lists verified modifications not yet in Exported. The request number is cast to text
            // to compare with CKEY.
            return ZipQuery("SELECT * FROM ClientModification m WHERE CSTATUS = 'Verified' AND NOT EXISTS (SELECT 1 FROM Exported WHERE CKIND = 'ClientModification' AND CKEY = CAST(m.NREQUESTNO AS TEXT))");
        }

        public modZipClass getClientModificationDetails(string vClientBoid, long vTransactionNo)
        {
            // The LEFT JOIN keeps a request that was never exported, with its file number, export
            // status and remarks null.
            return ZipQuery("SELECT m.*, e.NFILENO, e.CSTATUS AS CEXPORTSTATUS, e.CREMARKS FROM ClientModification m LEFT JOIN Exported e ON CKIND = 'ClientModification' AND CKEY = CAST(NREQUESTNO AS TEXT) "
                + "WHERE CCLIENTBOID = ? AND NREQUESTNO = ?", vClientBoid, vTransactionNo);
        }

        public string setClientModification(modExportClientModificationDetails vmod, string vValue)
        {
            DataTable dt = GetDataTable("SELECT * FROM ClientModification WHERE CSTATUS = 'Verified' AND NREQUESTNO IN (SELECT value FROM json_each(?))", JsonList(vmod.NREQUESTNOS));
            // The whole set is refused when any request is unverified or not found, and also when
            // a request number repeats.
            if (dt.Rows.Count < vmod.NREQUESTNOS.Count)
                throw Refuse("Only verified modifications are exported");
            return ExportRows("ClientModification", dt, true);
        }

        // Verified instructions not yet exported in a batch.
        private const string Ready = "i.CSTATUS = 'Verified' AND i.NBATCHNO IS NULL";

        private DataTable DematRemat(TempExportDematRemat vParameters)
        {
            if (vParameters.NINSTRUCTIONTYPE != InstructionType.Demat && vParameters.NINSTRUCTIONTYPE != InstructionType.Remat)
                throw Refuse("Demat or remat instructions are exported here");
            // Selects ready instructions of the one type whose entry date falls from the first
            // day's midnight up to just before the day after DTODATE.
            return GetDataTable("SELECT * FROM Instruction i WHERE " + Ready + " AND NINSTRUCTIONTYPE = ? AND DENTRYDATE >= ? AND DENTRYDATE < ?",
                (int)vParameters.NINSTRUCTIONTYPE, vParameters.DFROMDATE.Date, vParameters.DTODATE.Date.AddDays(1));
        }

        private string Holdings(string vKind, string vFileName, string vWhere, params object[] vValues)
        {
            // vWhere supplies the filter and vValues its parameters, in order. The ISIN join is
            // LEFT, so a holding with no ISIN master row still exports, with its name and rate
            // null.
            return ExportRows(vKind, GetDataTable("SELECT h.*, c.CCLIENTNAME, s.CISINNAME, s.NRATE FROM Holding h JOIN ClientMaster c ON c.CCLIENTBOID = h.CCLIENTBOID LEFT JOIN ISIN s ON s.CISINCODE = h.CISINCODE WHERE "
                + vWhere + " ORDER BY h.CCLIENTBOID", vValues), false, vFileName);
        }

        private modZipClass Bulk(string vCondition, string vBranchCode, bool vIsExportAll)
        {
            // "? OR" lets a true vIsExportAll pass every branch. When it is false, only
            // vBranchCode's rows remain, and a null branch matches none.
            return ZipQuery("SELECT i.*, c.CCLIENTNAME FROM Instruction i JOIN ClientMaster c ON c.CCLIENTBOID = i.CCLIENTBOID WHERE " + vCondition + " AND (? OR c.CBRANCHCODE = ?)", vIsExportAll, vBranchCode);
        }
    }
}
