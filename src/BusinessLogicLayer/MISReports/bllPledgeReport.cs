using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllPledgeReport : bllBase
    {
        public bllPledgeReport(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getPledgeData(modpledgeReport vpledgeReport)
        {
            throw new NotImplementedException();
        }
    }
}
