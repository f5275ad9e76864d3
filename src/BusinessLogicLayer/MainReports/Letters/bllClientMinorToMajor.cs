/*
 * Lists accounts by the day their holder turns 18. That day is computed in SQL and is both the
 * report's date column and its sort order.
 */
using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MainReports.Letters
{
    public class bllClientMinorToMajor : bllBase
    {
        public bllClientMinorToMajor(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getClientMinorToMajorDetails(modClientMinorToMajorparam vmodClientMinorToMajorParam)
        {
            // Accounts without a birth date are left out. A 29 February birth falls on 1 March in
            // a year that has no such day.
            return Report("SELECT CCLIENTBOID, CCLIENTNAME, CBRANCHCODE, DDATEOFBIRTH, datetime(DDATEOFBIRTH, '+18 years') AS DMAJORDATE FROM ClientMaster WHERE DDATEOFBIRTH IS NOT NULL",
                "DMAJORDATE", vmodClientMinorToMajorParam, "{0} ORDER BY DMAJORDATE");
        }
    }
}
