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
            throw new NotImplementedException();
        }
    }
}
