/*
 * Searches the RTA table, where each empty or null argument drops its own filter. A null code
 * becomes an empty string, a null date satisfies ? IS NULL, and a null search text becomes %%.
 * Each value is passed once for every ? it fills.
 */
using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.POA
{
    public class bllRTAMasterUDS : bllBase
    {
        public bllRTAMasterUDS(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getRTAMaster(string vCODE, string vSearchFor, DateTime? vfrdate, DateTime? vTodate)
        {
            return ZipQuery("SELECT * FROM RTA WHERE IFNULL(?, '') IN ('', CRTACODE) AND CRTANAME LIKE ? AND (? IS NULL OR DUPDATEDON >= ?) AND (? IS NULL OR DUPDATEDON <= ?)",
                vCODE, "%" + vSearchFor + "%", vfrdate, vfrdate, vTodate, vTodate);
        }
    }
}
