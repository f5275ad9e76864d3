/*
 * Sums a period's billed income and tax per month and branch.
 */
using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllDPIncomeReport : bllBase
    {
        public bllDPIncomeReport(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getDPIncomeReport(modDPIncomeReportCriteria vmodDPIncomeReportCriteria1)
        {
            // strftime('%Y-%m') turns the bill date into a year-month key. Income is NTAXABLE and
            // tax is NAMOUNT minus NTAXABLE, so a bill of 118 on 100 taxable gives 18.
            return Report(BillRows, "DBILLDATE", vmodDPIncomeReportCriteria1, "SELECT strftime('%Y-%m', DBILLDATE) AS CMONTH, CBRANCHCODE, COUNT(*) AS NBILLS, SUM(NTAXABLE) AS NINCOME, "
                + "SUM(NAMOUNT - NTAXABLE) AS NTAX FROM ({0}) GROUP BY CMONTH, CBRANCHCODE ORDER BY CMONTH, CBRANCHCODE");
        }
    }
}
