/*
 * Lists accounts by the day their nominee turns 18, computed as DNOMINEEDATEOFBIRTH plus 18 years.
 * That day is both the report's date column and its sort order, and accounts with no nominee birth
 * date are left out.
 */
using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MainReports.Letters
{
    public class bllClientNomineeMinortoMajor : bllBase
    {
        public bllClientNomineeMinortoMajor(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getClientNomineeMinorToMajorDetails(modClientNomineeMinorToMajorparam vmodClientNomMinorToMajorParam)
        {
            return Report("SELECT CCLIENTBOID, CCLIENTNAME, CBRANCHCODE, CNOMINEENAME, DNOMINEEDATEOFBIRTH, datetime(DNOMINEEDATEOFBIRTH, '+18 years') AS DMAJORDATE FROM ClientMaster "
                + "WHERE DNOMINEEDATEOFBIRTH IS NOT NULL", "DMAJORDATE", vmodClientNomMinorToMajorParam, "{0} ORDER BY DMAJORDATE");
        }
    }
}
