using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllDormantAccountReport : bllBase
    {
        public bllDormantAccountReport(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getDormantAccountReport(DormantAccountParamReport vDordantAccountParam, bool vflag)
        {
            throw new NotImplementedException();
        }
    }
}
