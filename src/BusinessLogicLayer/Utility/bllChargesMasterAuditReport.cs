/*
 * Reads the change history of the Charges table for one fees code. Each history entry keeps the
 * changed row as JSON in CROW: the first query picks a few fields out of it for a date range, and
 * the second spreads one entry into field and value pairs.
 */
using System;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllChargesMasterAuditReport : bllBase
    {
        public bllChargesMasterAuditReport(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getFessMainDetails()
        {
            return FeesCodes();
        }

        public modZipClass getFessRefreshDetails(modChargesMasterAuditReport vmodChargesMaster, DateTime vfromDate, DateTime vtoDate)
        {
            // The end date gets a day added and is compared with <, so entries at any time on the
            // last day are included: 1st to 3rd means from the 1st at midnight to before the 4th.
            return ZipQuery("SELECT NID, DMODIFIEDDATE, CMODIFIEDBY, json_extract(CROW, '$.CCHARGECODE') AS CCHARGECODE, json_extract(CROW, '$.NRATE') AS NRATE, json_extract(CROW, '$.NMINIMUM') AS NMINIMUM "
                + "FROM History WHERE CTABLENAME = 'Charges' AND CKEY = ? AND DMODIFIEDDATE >= ? AND DMODIFIEDDATE < ? ORDER BY NID", vmodChargesMaster.CFEESCODE, vfromDate.Date, vtoDate.Date.AddDays(1));
        }

        public modZipClass getFeesRowDetails(string vfeesMainCode, int vFeesCode, string vModDate)
        {
            // json_each makes one result row per key of the stored JSON, and the entry is found by
            // its id together with the day of change, compared by date() so the time of day is
            // ignored.
            return ZipQuery("SELECT j.key AS CFIELDNAME, j.value AS CVALUE FROM History h, json_each(h.CROW) j WHERE h.CTABLENAME = 'Charges' AND h.CKEY = ? AND h.NID = ? AND date(h.DMODIFIEDDATE) = date(?)",
                vfeesMainCode, vFeesCode, vModDate);
        }
    }
}
