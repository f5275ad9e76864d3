using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllMarginPledgeInstReport : bllBase
    {
        public bllMarginPledgeInstReport(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getMarginPledgeRpt(modMarginPledgeRptParam vparam)
        {
            throw new NotImplementedException();
        }

        public modZipClass getUniqueTransIDDetails(int vuniqID)
        {
            throw new NotImplementedException();
        }
    }
}
