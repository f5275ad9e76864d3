/*
 * Lists, summarises and updates outward documents of the document register together with their
 * couriers. Two SQL fragments are shared: _Sent joins courier names onto outward entries, and
 * _Period adds an entry date range and an optional courier filter. Queries append the fragments in
 * that order, so their placeholders follow the SELECT text. setCourierDetails checks the courier
 * and the status against their masters before writing them to the chosen entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllCourierDetails : bllBase
    {
        /// <summary>
        /// The fragment ends with a space so other fragments can be joined straight after it. The
        /// LEFT JOIN keeps entries whose courier code has no master row, giving them a null name.
        /// </summary>
        private const string _Sent = "FROM DocumentRegister r LEFT JOIN Courier c ON c.CCOURIERCODE = r.CCOURIERCODE WHERE r.CDIRECTION = 'Outward' ";
        /// <summary>
        /// Comparing date() on both ends makes the range cover whole days, so a from date and to
        /// date on the same day return that day's entries at any time. A null or empty courier code
        /// matches every courier.
        /// </summary>
        private const string _Period = "AND date(r.DENTRYDATE) BETWEEN date(?) AND date(?) AND IFNULL(?, '') IN ('', r.CCOURIERCODE) ";

        public bllCourierDetails(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getCourierDetails(modCourierDetailsParam vmodCourierDetailsParam)
        {
            return ZipQuery("SELECT r.*, c.CCOURIERNAME " + _Sent + _Period, vmodCourierDetailsParam.DFROMDATE, vmodCourierDetailsParam.DTODATE, vmodCourierDetailsParam.CCOURIERCODE);
        }

        public modZipClass getCourierDetailsReport(modCourierReportDetails vmodCourierDetailsParam)
        {
            // Returns one row per courier and delivery status, with the number of outward
            // documents in the period.
            return ZipQuery("SELECT r.CCOURIERCODE, c.CCOURIERNAME, r.CPODSTATUS, COUNT(*) AS NDOCUMENTS " + _Sent + _Period + "GROUP BY r.CCOURIERCODE, r.CPODSTATUS",
                vmodCourierDetailsParam.DFROMDATE, vmodCourierDetailsParam.DTODATE, vmodCourierDetailsParam.CCOURIERCODE);
        }

        public modZipClass getCourierDocument(modCourierDetailsParam vmodCourierDetailsParam)
        {
            // Finds the outward entries that carry this proof of delivery number, with no date
            // filter.
            return ZipQuery("SELECT r.*, c.CCOURIERNAME " + _Sent + "AND r.CPODNO = ?", vmodCourierDetailsParam.CPODNO);
        }

        public modZipClass getPODStatus()
        {
            return ZipQuery("SELECT CCODE, CDESCRIPTION FROM Lookup WHERE CLOOKUPTYPE = 'CourierStatus'");
        }

        /// <summary>
        /// Gives the chosen outward documents a courier of the master, a proof of delivery number and a delivery status of the lookup.
        /// </summary>
        public string setCourierDetails(modCourierDetailsParam vParam)
        {
            // The courier must exist in the master, with a null code sent as "", and the status
            // must be a CourierStatus code. If either fails, the call is refused.
            if (!Exists("Courier", "CCOURIERCODE", vParam.CCOURIERCODE ?? "") || Convert.ToInt64(ExecuteScalar("SELECT COUNT(*) FROM Lookup WHERE CLOOKUPTYPE = 'CourierStatus' AND CCODE = ?", vParam.CPODSTATUS)) == 0)
                throw Refuse("A courier of the master and a delivery status are required");
            // A 0 is always appended to the id list, so a null or empty list gives "IN (0)" and
            // [5, 9] gives "IN (5, 9, 0)". The ids are numbers written into the SQL text rather
            // than bound. Entries that are not outward are left unchanged.
            int vCount = WriteRecord("DocumentRegister", new { vParam.CCOURIERCODE, vParam.CPODNO, vParam.CPODSTATUS, vParam.DPODDATE },
                "CDIRECTION = 'Outward' AND NENTRYNO IN (" + string.Join(", ", (vParam.ENTRYNOS ?? new List<long>()).Concat(new long[] { 0 })) + ")");
            // WriteRecord's return is taken as the number of entries changed. Zero means no chosen
            // id was an outward entry.
            if (vCount == 0)
                throw Refuse("None of the entries chosen is an outward document");
            return vCount + " documents updated";
        }
    }
}
