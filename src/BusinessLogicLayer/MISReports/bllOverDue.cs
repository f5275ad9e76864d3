/*
 * Lists only accounts whose overdue amount is above zero. NBALANCE is their debit less credit up
 * to the as-on day, whatever the age of the entries.
 */
using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllOverDue : bllBase
    {
        public bllOverDue(modUsers vUser)
            : base(vUser)
        {
        }

        /// <summary>
        /// The arguments follow the order of the ? marks. For a DASONDATE of 31 March and NDAYS of
        /// 30, the cutoff is 1 April less 30 days, which is 2 March, so debits up to 1 March count
        /// as overdue.
        /// </summary>
        public modZipClass getOverDueReport(modOverDueCriteria vmodOverDueCriteria)
        {
            // Debits older than NDAYS days on the day, less all credits up to it.
            return Report("SELECT c.CCLIENTBOID, c.CCLIENTNAME, c.CBRANCHCODE, SUM(l.NDEBIT - l.NCREDIT) AS NBALANCE, SUM(CASE WHEN l.DENTRYDATE < ? THEN l.NDEBIT ELSE 0 END) - SUM(l.NCREDIT) AS NOVERDUE "
                + "FROM Ledger l JOIN ClientMaster c ON c.CCLIENTBOID = l.CCLIENTBOID WHERE l.DENTRYDATE < ? GROUP BY c.CCLIENTBOID HAVING NOVERDUE > 0", null, vmodOverDueCriteria, "{0} ORDER BY CCLIENTBOID",
                vmodOverDueCriteria.DASONDATE.Date.AddDays(1 - vmodOverDueCriteria.NDAYS), vmodOverDueCriteria.DASONDATE.Date.AddDays(1));
        }
    }
}
