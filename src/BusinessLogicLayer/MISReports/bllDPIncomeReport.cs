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
            throw new NotImplementedException();
        }
    }
}
