/*
 * Records one hit each time a menu is opened and reports hits by user, level and menu over a date
 * range, with a total, or lists all hits of one day.
 */
using System;
using Model.Settings;
using Model.User;
using Model.Utility;
using System.Data;
using System.Linq;

namespace BusinessLogicLayer.Utility
{
    public class bllDailyHitReports : bllBase
    {
        public bllDailyHitReports(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass gethitDetails(modDailyHitReportParam vmodparam, out string vcount)
        {
            // An empty login matches every user, and the end date is moved to the next midnight so
            // the whole last day counts.
            DataTable dt = GetDataTable("SELECT CLOGINNAME, CLEVELNAME, CMENUNAME, COUNT(*) AS NHITS FROM DailyHit WHERE DHITDATE >= ? AND DHITDATE < ? AND IFNULL(?, '') IN ('', CLOGINNAME) "
                + "GROUP BY CLOGINNAME, CLEVELNAME, CMENUNAME ORDER BY NHITS DESC", vmodparam.DFROMDATE.Date, vmodparam.DTODATE.Date.AddDays(1), vmodparam.CLOGINNAME);
            // The total is the sum of the grouped counts: groups of 5 and 3 give "8"; with no hits
            // it is "0".
            vcount = dt.Rows.Cast<DataRow>().Sum(dr => Convert.ToInt64(dr["NHITS"])).ToString();
            return ZipWithSerialization(dt);
        }

        public modZipClass getData(DateTime vTransDate)
        {
            return ZipQuery("SELECT * FROM DailyHit WHERE DHITDATE >= ? AND DHITDATE < ? ORDER BY DHITDATE", vTransDate.Date, vTransDate.Date.AddDays(1));
        }

        public void InsertDailyHits(string vcLevelName, string vcMenuName, string vcLoginName)
        {
            // The INSERT gives no column names, so its values go in the table's column order:
            // time, login, level, menu.
            ExecuteNonQuery("INSERT INTO DailyHit VALUES (?, ?, ?, ?)", DateTime.Now, vcLoginName, vcLevelName, vcMenuName);
        }
    }
}
