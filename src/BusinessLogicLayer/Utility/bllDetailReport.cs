using System;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllDetailReport : bllBase
    {
        public bllDetailReport(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getDetailReportDetails(modDetailReportparam vmodDetailReportparam)
        {
            throw new NotImplementedException();
        }
    }
}
