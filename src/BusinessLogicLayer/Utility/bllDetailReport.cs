/*
 * Builds a per-account ledger summary for a period, optionally limited to one branch.
 */
using System;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllDetailReport : bllBase
    {
        public bllDetailReport(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getDetailReportDetails(modDetailReportparam vmodDetailReportparam)
        {
            // Each account's ledger: its balance before the period, its debits and credits in it, and its balance after.
            return ZipQuery("SELECT *, NOPENING + NDEBIT - NCREDIT AS NCLOSING FROM (SELECT c.CCLIENTBOID, c.CCLIENTNAME, IFNULL(SUM(CASE WHEN l.DENTRYDATE < ? THEN l.NDEBIT - l.NCREDIT END), 0) AS NOPENING, "
                + "IFNULL(SUM(CASE WHEN l.DENTRYDATE >= ? THEN l.NDEBIT END), 0) AS NDEBIT, IFNULL(SUM(CASE WHEN l.DENTRYDATE >= ? THEN l.NCREDIT END), 0) AS NCREDIT "
                + "FROM ClientMaster c JOIN Ledger l ON l.CCLIENTBOID = c.CCLIENTBOID AND l.DENTRYDATE < ? WHERE IFNULL(?, '') IN ('', c.CBRANCHCODE) GROUP BY c.CCLIENTBOID, c.CCLIENTNAME) ORDER BY CCLIENTBOID",
                vmodDetailReportparam.DFROMDATE.Date, vmodDetailReportparam.DFROMDATE.Date, vmodDetailReportparam.DFROMDATE.Date, vmodDetailReportparam.DTODATE.Date.AddDays(1), vmodDetailReportparam.CBRANCHCODE);
        }
    }
}
