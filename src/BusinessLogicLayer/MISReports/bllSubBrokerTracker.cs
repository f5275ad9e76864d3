/*
 * Tracks off-market dealing at three depths: accounts in the period, one account's totals per
 * counter account and side, and that pair's single instructions. All three use OffMarket as the
 * rows and DEXECUTIONDATE as the date column.
 */
using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllSubBrokerTracker : bllBase
    {
        public bllSubBrokerTracker(modUsers vUser)
            : base(vUser)
        {
        }

        /// <summary>
        /// This is static readonly rather than const because joining a string with an int is not a
        /// constant expression in C#.
        /// </summary>
        private static readonly string OffMarket = DeliveryRows + " AND t.NINSTRUCTIONTYPE = " + (int)Model.InstructionType.OffMarket;

        /// <summary>
        /// NCOUNTERS fills the ? in HAVING. With a value of 3, an account that debited to A and B
        /// and was credited from C is kept.
        /// </summary>
        public modZipClass getSubBrokerTracker(modSubBrokerTrackerCriteria vmodSubBrokerTrackerCriteria)
        {
            // Accounts dealing off market with at least NCOUNTERS counter accounts in the period.
            return Report(OffMarket, "DEXECUTIONDATE", vmodSubBrokerTrackerCriteria, "SELECT CCLIENTBOID, CCLIENTNAME, CBRANCHCODE, COUNT(DISTINCT CCOUNTERID) AS NCOUNTERS, "
                + "SUM(CDRCR = 'Dr') AS NDEBITS, SUM(CDRCR = 'Cr') AS NCREDITS FROM ({0}) GROUP BY CCLIENTBOID HAVING COUNT(DISTINCT CCOUNTERID) >= ? ORDER BY NCOUNTERS DESC", vmodSubBrokerTrackerCriteria.NCOUNTERS);
        }

        public modZipClass getSubBrokerTrackerZoom(string vClientID, modSubBrokerTrackerCriteria vmodSubBrokerTrackerCriteria)
        {
            // Both ends of the caller's account range are overwritten with the one account, so the
            // criteria object passed in comes back changed.
            vmodSubBrokerTrackerCriteria.CFROMBOID = vmodSubBrokerTrackerCriteria.CTOBOID = vClientID;
            return Report(OffMarket, "DEXECUTIONDATE", vmodSubBrokerTrackerCriteria,
                "SELECT CCOUNTERID, CDRCR, COUNT(*) AS NINSTRUCTIONS, SUM(NQUANTITY) AS NQUANTITY, SUM(NVALUE) AS NVALUE FROM ({0}) GROUP BY CCOUNTERID, CDRCR ORDER BY CCOUNTERID, CDRCR");
        }

        public modZipClass getSubBrokerTrackerInnerZoom(string vClientID, DateTime vFromDate, DateTime vToDate, string vCounterID, string vDrCr)
        {
            // An anonymous object carries the account, the period, the counter account and the
            // side for Report.
            return Report(OffMarket, "DEXECUTIONDATE", new { CCLIENTBOID = vClientID, DFROMDATE = vFromDate, DTODATE = vToDate, CCOUNTERID = vCounterID, CDRCR = vDrCr }, "{0} ORDER BY DEXECUTIONDATE");
        }
    }
}
