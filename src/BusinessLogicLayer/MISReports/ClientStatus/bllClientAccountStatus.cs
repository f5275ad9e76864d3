using System;
using Model.MISReports.ClientStatus;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports.ClientStatus
{
    public class bllClientAccountStatus : bllBase
    {
        public bllClientAccountStatus(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getClientAccountStatus(modClientAccountStatus vModel)
        {
            throw new NotImplementedException();
        }

        public modZipClass getClientAccountStatusZoom(modClientAccountStatus vModel)
        {
            throw new NotImplementedException();
        }
    }
}
