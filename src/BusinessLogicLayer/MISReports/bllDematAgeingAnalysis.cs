using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllDematAgeingAnalysis : bllBase
    {
        public bllDematAgeingAnalysis(modUsers vUser)
            : base(vUser)
        {
        }

        // Demat and remat requests (not rejected) with the days they took to be verified or are pending up to the day given (NDAYS).
        public const string RequestRows = "SELECT r.*, CAST(julianday(IFNULL(r.DVERIFIEDDATE, ?)) - julianday(r.DEXECUTIONDATE) AS INTEGER) AS NDAYS FROM (" + InstructionRows + ") r "
            + "WHERE r.NINSTRUCTIONTYPE IN (12, 13) AND r.CSTATUS <> 'Rejected'";

        /// <summary>
        /// The period's requests of one kind by their days (NDAYS) as on the report's day.
        /// </summary>
        public modZipClass RequestAgeing(modReportCriteria vCriteria, Model.InstructionType vType)
        {
            return Report(RequestRows, "DEXECUTIONDATE", vCriteria, "SELECT CASE WHEN NDAYS <= 15 THEN '0-15' WHEN NDAYS <= 30 THEN '16-30' ELSE 'Over 30' END AS CAGE, COUNT(*) AS NREQUESTS, "
                + "SUM(NQUANTITY) AS NQUANTITY, SUM(CSTATUS <> 'Verified') AS NPENDING FROM ({0} AND NINSTRUCTIONTYPE = ?) GROUP BY CAGE ORDER BY CAGE", vCriteria.DASONDATE.Date, (int)vType);
        }

        public modZipClass getDematDetails(modDematAgeingAnalysisParam vDematAgeingParam)
        {
            return RequestAgeing(vDematAgeingParam, Model.InstructionType.Demat);
        }
    }
}
