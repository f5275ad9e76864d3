using System;
using Model.Settings;
using Model.User;
using Model.Utility;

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
            throw new NotImplementedException();
        }

        public modZipClass getData(DateTime vTransDate)
        {
            throw new NotImplementedException();
        }

        public void InsertDailyHits(string vcLevelName, string vcMenuName, string vcLoginName)
        {
            throw new NotImplementedException();
        }
    }
}
