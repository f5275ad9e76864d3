/*
 * Compares the free holdings of accounts with an LD code against the Demat table of the attached
 * LD database for one firm. AttachLD must run first, since the query reads LD.Demat. Only account
 * and ISIN pairs whose totals differ are returned.
 */
using System;
using Model.Files;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Files
{
    public class bllLDDematComparison : bllBase
    {
        public bllLDDematComparison(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getLDDematDetails(modLDDematComparison vparam)
        {
            // Each LD account's free holding of an ISIN against LD's quantity, where they differ.
            AttachLD(vparam.CLDCONNECTSTRING);
            // Each side adds zeros in the other's column, so the sums net per group. For example,
            // 100 held against 80 in LD shows 100 and 80, while equal totals drop out through
            // HAVING.
            return ZipQuery("SELECT CLDCODE, CISINCODE, SUM(H) AS NHOLDING, SUM(L) AS NLDQUANTITY FROM (SELECT c.CLDCODE, h.CISINCODE, h.NFREEBALANCE AS H, 0 AS L FROM Holding h "
                + "JOIN ClientMaster c ON c.CCLIENTBOID = h.CCLIENTBOID WHERE c.CLDCODE IS NOT NULL UNION ALL SELECT CACCOUNTCODE, CISINCODE, 0, NQUANTITY FROM LD.Demat WHERE CFIRMNUMBER = ?) "
                + "GROUP BY CLDCODE, CISINCODE HAVING SUM(H) <> SUM(L) ORDER BY CLDCODE, CISINCODE", vparam.CFIRMNUMBER);
        }
    }
}
