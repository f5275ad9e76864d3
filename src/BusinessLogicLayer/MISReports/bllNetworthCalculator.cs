/*
 * Computes a net worth for every ClientMaster account. IFNULL turns an account with no holdings or
 * no ledger rows into 0 for that part rather than a null total.
 */
using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllNetworthCalculator : bllBase
    {
        public bllNetworthCalculator(modUsers vUser)
            : base(vUser)
        {
        }

        /// <summary>
        /// No date column is passed, so the as-on day enters only as the extra argument. A
        /// DASONDATE of 10 March becomes 11 March at midnight, and DENTRYDATE &lt; it keeps every
        /// entry of the 10th at any time of day.
        /// </summary>
        public modZipClass getNetworthCalculator(NetworthCalculatorparam vNetworthCalculatorParam)
        {
            // Each account's holdings' value, its ledger balance (credit less debit) on the day, and their sum.
            return Report("SELECT c.CCLIENTBOID, c.CCLIENTNAME, c.CBRANCHCODE, IFNULL((SELECT SUM(NVALUE) FROM (" + HoldingRows + ") h WHERE h.CCLIENTBOID = c.CCLIENTBOID), 0) AS NHOLDINGVALUE, "
                + "IFNULL((SELECT SUM(NCREDIT - NDEBIT) FROM Ledger WHERE CCLIENTBOID = c.CCLIENTBOID AND DENTRYDATE < ?), 0) AS NLEDGERBALANCE FROM ClientMaster c", null, vNetworthCalculatorParam,
                "SELECT *, NHOLDINGVALUE + NLEDGERBALANCE AS NNETWORTH FROM ({0}) ORDER BY CCLIENTBOID", vNetworthCalculatorParam.DASONDATE.Date.AddDays(1));
        }
    }
}
