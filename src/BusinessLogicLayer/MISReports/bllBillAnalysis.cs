/*
 * Analyses a period's bills per branch, and zooms into one branch's bills.
 */
using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllBillAnalysis : bllBase
    {
        public bllBillAnalysis(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getBillAnalysis(modBillAnalysisCriteria vmodBillAnalysisCriteria1)
        {
            // For each branch, gives the distinct accounts, the bill count, the total and the
            // largest bill amount.
            return Report(BillRows, "DBILLDATE", vmodBillAnalysisCriteria1, "SELECT CBRANCHCODE, COUNT(DISTINCT CCLIENTBOID) AS NCLIENTS, COUNT(*) AS NBILLS, SUM(NAMOUNT) AS NAMOUNT, "
                + "MAX(NAMOUNT) AS NMAXIMUM FROM ({0}) GROUP BY CBRANCHCODE ORDER BY CBRANCHCODE");
        }

        public modZipClass getBillAnalysisZoom(modBillAnalysis vmodBillAnalysis1, modBillAnalysisCriteria vmodBillAnalysisCriteria1)
        {
            // The chosen row's branch is copied into the criteria so that Report narrows the bills
            // to that branch.
            vmodBillAnalysisCriteria1.CBRANCHCODE = vmodBillAnalysis1.CBRANCHCODE;
            // The zoom lists bills by bill date, then by bill number.
            return Report(BillRows, "DBILLDATE", vmodBillAnalysisCriteria1, "{0} ORDER BY DBILLDATE, CBILLNO");
        }
    }
}
