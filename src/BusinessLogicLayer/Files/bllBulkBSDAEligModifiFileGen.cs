/*
 * Looks up accounts by BOID for BSDA eligibility changes. uploadBulkBSDA takes the first field of
 * each uploaded line, and getBulkBSDAExport takes a comma-separated list. Both go through
 * Accounts, which adds the requested flag and remark as constant columns. The export refuses any
 * flag but Y or N before writing through ExportRows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Files
{
    public class bllBulkBSDAEligModifiFileGen : bllBase
    {
        public bllBulkBSDAEligModifiFileGen(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass uploadBulkBSDA(string vFileName)
        {
            // The uploaded file: a line an account's BOID.
            return ZipWithSerialization(Accounts(ReadUpload(vFileName).Select(l => l[0]), null, null));
        }

        public string getBulkBSDAExport(string vOption, string vBoid, string vuserRemark)
        {
            // The accounts (BOIDs, commas between) flagged eligible for BSDA (Y) or not (N).
            if (vOption != "Y" && vOption != "N")
                throw Refuse("BSDA eligibility is Y or N");
            return ExportRows("BSDA", Accounts(vBoid.Split(',').Select(b => b.Trim()), vOption, vuserRemark), false);
        }

        private DataTable Accounts(IEnumerable<string> vBoids, string vOption, string vRemark)
        {
            // The BOIDs bind as one JSON array that json_each expands, so any number of accounts
            // fits in a single parameter. BOIDs missing from ClientMaster drop out, and the LEFT
            // JOIN keeps accounts with no FeesCode row, with CBSDA null.
            return GetDataTable("SELECT c.CCLIENTBOID, c.CCLIENTNAME, c.CFEESCODE, f.CBSDA, ? AS CBSDAFLAG, ? AS CREMARKS FROM ClientMaster c LEFT JOIN FeesCode f ON f.CFEESCODE = c.CFEESCODE "
                + "WHERE c.CCLIENTBOID IN (SELECT value FROM json_each(?)) ORDER BY c.CCLIENTBOID", vOption, vRemark, JsonList(vBoids));
        }
    }
}
