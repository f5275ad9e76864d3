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
            throw new NotImplementedException();
        }
    }
}
