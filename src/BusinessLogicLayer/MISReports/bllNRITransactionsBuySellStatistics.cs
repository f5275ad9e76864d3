/*
 * Counts and values each NRI account's credit rows as buys and its debit rows as sells, giving one
 * summary row per account.
 */
using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllNRITransactionsBuySellStatistics : bllBase
    {
        public bllNRITransactionsBuySellStatistics(modUsers vUser)
            : base(vUser)
        {
        }

        /// <summary>
        /// DeliveryRows is extended with AND, so it ends inside a WHERE clause. SUM(CDRCR = 'Cr')
        /// counts rows because the comparison yields 1 or 0; for example, three credits and one
        /// debit give NBUYS 3 and NSELLS 1.
        /// </summary>
        public modZipClass NRITransactionsBuySellStatistics(modNRITransactionsBuySellStatisticsParam vModNRITransactionsBuySellStatisticsParam)
        {
            // NRI accounts' receipts (buys) and deliveries (sells) of the period.
            return Report(DeliveryRows + " AND t.CCLIENTBOID IN (SELECT CCLIENTBOID FROM ClientMaster WHERE CCLIENTTYPE = 'NRI')", "DEXECUTIONDATE", vModNRITransactionsBuySellStatisticsParam,
                "SELECT CCLIENTBOID, CCLIENTNAME, SUM(CDRCR = 'Cr') AS NBUYS, SUM(CASE WHEN CDRCR = 'Cr' THEN NVALUE ELSE 0 END) AS NBUYVALUE, SUM(CDRCR = 'Dr') AS NSELLS, "
                + "SUM(CASE WHEN CDRCR = 'Dr' THEN NVALUE ELSE 0 END) AS NSELLVALUE FROM ({0}) GROUP BY CCLIENTBOID ORDER BY CCLIENTBOID");
        }
    }
}
