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
        private const string _Dispatches = "SELECT r.*, c.CCOURIERNAME, m.CCLIENTNAME, l.CDESCRIPTION AS CPODSTATUSNAME FROM DocumentRegister r LEFT JOIN Courier c ON c.CCOURIERCODE = r.CCOURIERCODE "
            + "LEFT JOIN ClientMaster m ON m.CCLIENTBOID = r.CCLIENTBOID LEFT JOIN Lookup l ON l.CLOOKUPTYPE = 'CourierStatus' AND l.CCODE = r.CPODSTATUS WHERE r.CDIRECTION = 'Outward' ";

        public bllCourierDetails(modUsers vUser)
            : base(vUser)
        {
        }

        /// <summary>
        /// The outward documents of the period, of the courier where given.
        /// </summary>
        public modZipClass getCourierDetails(modCourierDetailsParam vmodCourierDetailsParam)
        {
            return ZipQuery(_Dispatches + "AND date(r.DENTRYDATE) BETWEEN date(?) AND date(?) AND IFNULL(?, '') IN ('', r.CCOURIERCODE) ORDER BY r.NENTRYNO",
                vmodCourierDetailsParam.DFROMDATE, vmodCourierDetailsParam.DTODATE, vmodCourierDetailsParam.CCOURIERCODE);
        }

        /// <summary>
        /// For each courier, the documents it took in the period by their delivery status.
        /// </summary>
        public modZipClass getCourierDetailsReport(modCourierReportDetails vmodCourierDetailsParam)
        {
            return ZipQuery("SELECT CCOURIERCODE, CCOURIERNAME, CPODSTATUS, CPODSTATUSNAME, COUNT(*) AS NDOCUMENTS FROM (" + _Dispatches + "AND date(r.DENTRYDATE) BETWEEN date(?) AND date(?) AND IFNULL(?, '') IN ('', r.CCOURIERCODE)) "
                + "GROUP BY CCOURIERCODE, CPODSTATUS", vmodCourierDetailsParam.DFROMDATE, vmodCourierDetailsParam.DTODATE, vmodCourierDetailsParam.CCOURIERCODE);
        }

        /// <summary>
        /// The documents sent under one proof of delivery number.
        /// </summary>
        public modZipClass getCourierDocument(modCourierDetailsParam vmodCourierDetailsParam)
        {
            return ZipQuery(_Dispatches + "AND r.CPODNO = ? ORDER BY r.NENTRYNO", vmodCourierDetailsParam.CPODNO);
        }

        public modZipClass getPODStatus()
        {
            return ZipQuery("SELECT CCODE, CDESCRIPTION FROM Lookup WHERE CLOOKUPTYPE = 'CourierStatus' ORDER BY CCODE");
        }

        /// <summary>
        /// Gives the chosen outward documents their courier of the master, proof of delivery number and a delivery status of the lookup.
        /// </summary>
        public string setCourierDetails(modCourierDetailsParam vParam)
        {
            if (!Exists("Courier", "CCOURIERCODE", vParam.CCOURIERCODE ?? ""))
                throw Refuse("A courier of the courier master is required");
            if (vParam.CPODSTATUS != null && Convert.ToInt64(ExecuteScalar("SELECT COUNT(*) FROM Lookup WHERE CLOOKUPTYPE = 'CourierStatus' AND CCODE = ?", vParam.CPODSTATUS)) == 0)
                throw Refuse("There is no delivery status " + vParam.CPODSTATUS);
            int vCount = WriteRecord("DocumentRegister", new { vParam.CCOURIERCODE, vParam.CPODNO, vParam.CPODSTATUS, vParam.DPODDATE }, "CDIRECTION = 'Outward' AND NENTRYNO IN (" + string.Join(", ", (vParam.ENTRYNOS ?? new List<long>()).Concat(new long[] { 0 })) + ")");
            if (vCount == 0)
                throw Refuse("None of the entries chosen is an outward document");
            return vCount + " documents updated";
        }
    }
}
