/*
 * Charges accounts for their CAS in two calls. uploadCASCharge reads the file back for checking.
 * SaveCAS, inside one Atomic call, records each account's charge for the month and then debits all
 * of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model.Files;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Files
{
    public class bllCASChargeImport : bllBase
    {
        public bllCASChargeImport(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass uploadCASCharge(modCASChargeImportParam vmmod)
        {
            // The uploaded file of CAS charges, read for the user to check before SaveCAS.
            return ZipWithSerialization(ReadTable(vmmod.CFILENAME, "CASCharge"));
        }

        public string SaveCAS(List<modCASChargeImport> vList, DateTime vDate, string vnarration)
        {
            // Every charge is keyed to the first of its month, so charges dated 5 March and 28
            // March both record as 1 March.
            DateTime vMonth = new DateTime(vDate.Year, vDate.Month, 1);
            return Atomic(() =>
            {
                // A zero count means the insert was ignored, here taken as the month already
                // charged. The throw stops the batch before Debit runs.
                foreach (modCASChargeImport c in vList)
                    if (ExecuteNonQuery("INSERT OR IGNORE INTO CASCharge (CCLIENTBOID, DMONTH, NAMOUNT) VALUES (?, ?, ?)", c.CCLIENTBOID, vMonth, c.NAMOUNT) == 0)
                        throw Refuse("Account " + c.CCLIENTBOID + " is already charged for its CAS of " + vMonth.ToString("MMM-yyyy"));
                return Debit(vDate, vnarration, vList.Select(c => new KeyValuePair<string, double?>(c.CCLIENTBOID, c.NAMOUNT))) + " CAS charges posted";
            });
        }
    }
}
