using System;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllChargesMasterAuditReport : bllBase
    {
        public bllChargesMasterAuditReport(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getFessMainDetails()
        {
            throw new NotImplementedException();
        }

        public modZipClass getFessRefreshDetails(modChargesMasterAuditReport vmodChargesMaster, DateTime vfromDate, DateTime vtoDate)
        {
            throw new NotImplementedException();
        }

        public modZipClass getFeesRowDetails(string vfeesMainCode, int vFeesCode, string vModDate)
        {
            throw new NotImplementedException();
        }
    }
}
