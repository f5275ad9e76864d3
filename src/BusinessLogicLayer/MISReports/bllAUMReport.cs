/*
 * Sums holding value per branch, with the number of distinct accounts in each branch.
 */
using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllAUMReport : bllBase
    {
        public bllAUMReport(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getAUMReport(modAUMReportPara vVmodAUMReportPara)
        {
            // COUNT(DISTINCT) counts an account once per branch however many ISINs it holds. No
            // date column is passed.
            return Report(HoldingRows, null, vVmodAUMReportPara, "SELECT CBRANCHCODE, COUNT(DISTINCT CCLIENTBOID) AS NCLIENTS, SUM(NVALUE) AS NVALUE FROM ({0}) GROUP BY CBRANCHCODE ORDER BY CBRANCHCODE");
        }
    }
}
