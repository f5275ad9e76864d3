/*
 * Carries each account's closing balance of the previous financial year into the new year's
 * opening balances. The same balance query serves both the preview and the save, and it first
 * refuses when no year ends before the new year starts.
 */
using System;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllExportClosingBalToNewYear : bllBase
    {
        public bllExportClosingBalToNewYear(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getbllExportClosingDetails()
        {
            // Each year comes with the count of opening balances already stored for it, so a year
            // that has already been carried forward can be seen.
            return ZipQuery("SELECT f.*, (SELECT COUNT(*) FROM OpeningBalance o WHERE o.CFINANCIALYEAR = f.CFINANCIALYEAR) AS NOPENINGBALANCES FROM FinancialYear f ORDER BY f.DSTARTDATE");
        }

        public modZipClass getAllAccountDetails(string vNewYear)
        {
            // The balance query has one placeholder, the new year, so the name is passed once more
            // as its parameter.
            return ZipWithSerialization(GetDataTable(ClosingBalances(vNewYear), vNewYear));
        }

        public string saveClosingBal(modExportClientDetails vmodExportClientDetails)
        {
            // Here the new year is passed twice: once for the selected year column and once for
            // the balance query's own placeholder. A positive balance becomes a debit and a
            // negative one a credit, so -250 stores debit 0 and credit 250; INSERT OR REPLACE lets
            // a second run overwrite earlier rows.
            int vCount = ExecuteNonQuery("INSERT OR REPLACE INTO OpeningBalance SELECT ?, CCLIENTBOID, CBRANCHCODE, MAX(NBALANCE, 0), MAX(-NBALANCE, 0) FROM (" + ClosingBalances(vmodExportClientDetails.CNEWYEAR) + ")",
                vmodExportClientDetails.CNEWYEAR, vmodExportClientDetails.CNEWYEAR);
            return vCount + " closing balances exported to " + vmodExportClientDetails.CNEWYEAR;
        }

        /// <summary>
        /// The query of the accounts' balances at the end of the year before the new one (its ? is the new year):
        /// the opening balance of that year and the ledger entries within it.
        /// </summary>
        private string ClosingBalances(string vNewYear)
        {
            // Refuses before building the query, so both the preview and the save stop when there
            // is no year to close.
            if (ExecuteScalar("SELECT p.CFINANCIALYEAR FROM FinancialYear n JOIN FinancialYear p ON p.DENDDATE < n.DSTARTDATE WHERE n.CFINANCIALYEAR = ?", vNewYear) == null)
                throw Refuse("There is no financial year before " + vNewYear);
            // The previous year is the one with the latest end date before the new year's start;
            // ledger entries run from its start to before the day after its end, and accounts
            // whose balance comes to zero are left out.
            return "SELECT c.CCLIENTBOID, c.CCLIENTNAME, c.CBRANCHCODE, IFNULL((SELECT SUM(o.NDEBIT - o.NCREDIT) FROM OpeningBalance o WHERE o.CCLIENTBOID = c.CCLIENTBOID AND o.CFINANCIALYEAR = p.CFINANCIALYEAR), 0) "
                + "+ IFNULL((SELECT SUM(l.NDEBIT - l.NCREDIT) FROM Ledger l WHERE l.CCLIENTBOID = c.CCLIENTBOID AND l.DENTRYDATE >= p.DSTARTDATE AND l.DENTRYDATE < date(p.DENDDATE, '+1 day')), 0) AS NBALANCE "
                + "FROM ClientMaster c, FinancialYear p WHERE p.DENDDATE = (SELECT MAX(y.DENDDATE) FROM FinancialYear y, FinancialYear n WHERE n.CFINANCIALYEAR = ? AND y.DENDDATE < n.DSTARTDATE) AND NBALANCE <> 0";
        }
    }
}
