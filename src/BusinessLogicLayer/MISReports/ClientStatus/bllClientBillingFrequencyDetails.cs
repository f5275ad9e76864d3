using System;
using Model.MISReports.ClientStatus;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports.ClientStatus
{
    public class bllClientBillingFrequencyDetails : bllBase
    {
        public bllClientBillingFrequencyDetails(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getClientBillingFrequencyDetails()
        {
            throw new NotImplementedException();
        }

        public modZipClass getBillingFrequencyClientDetails(modClientBillingFrequency vModel)
        {
            throw new NotImplementedException();
        }
    }
}
