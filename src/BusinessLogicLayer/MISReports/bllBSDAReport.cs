using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllBSDAReport : bllBase
    {
        public bllBSDAReport(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetBSDAReportDetails(BSDAReportParam vBSDAReport)
        {
            // Accounts with their holdings' value, their fees code's BSDA flag and the number of accounts of their PAN.
            return Report("SELECT c.CCLIENTBOID, c.CCLIENTNAME, c.CPAN, c.CBRANCHCODE, c.CFEESCODE, f.CBSDA, (SELECT IFNULL(SUM(NVALUE), 0) FROM (" + HoldingRows + ") h WHERE h.CCLIENTBOID = c.CCLIENTBOID) AS NHOLDINGVALUE, "
                + "(SELECT COUNT(*) FROM ClientMaster d WHERE d.CPAN = c.CPAN) AS NACCOUNTS FROM ClientMaster c LEFT JOIN FeesCode f ON f.CFEESCODE = c.CFEESCODE", null, vBSDAReport, "{0} ORDER BY CCLIENTBOID");
        }
    }
}
