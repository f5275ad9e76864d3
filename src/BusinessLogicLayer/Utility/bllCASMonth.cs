/*
 * Lists the distinct months that have CAS charges, newest first, as year-month text.
 */
using System;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllCASMonth : bllBase
    {
        public bllCASMonth(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getCASMonth(modCASMonthComboParam vParam)
        {
            // A null year lists every month; otherwise the year is cast to text and compared with
            // strftime's four-digit year.
            return ZipQuery("SELECT DISTINCT strftime('%Y-%m', DMONTH) AS CMONTH FROM CASCharge WHERE ? IS NULL OR strftime('%Y', DMONTH) = CAST(? AS TEXT) ORDER BY CMONTH DESC", vParam.NYEAR, vParam.NYEAR);
        }
    }
}
