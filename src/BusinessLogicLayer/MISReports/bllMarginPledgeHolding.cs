using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllMarginPledgeHolding : bllBase
    {
        public bllMarginPledgeHolding(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getMarginPledgeHoldingDetails(modMarginHoldingParam vparam)
        {
            throw new NotImplementedException();
        }

        public modZipClass getClientDetails(string vparam)
        {
            throw new NotImplementedException();
        }
    }
}
