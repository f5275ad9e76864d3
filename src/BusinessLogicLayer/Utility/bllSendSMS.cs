using System;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllSendSMS : bllBase
    {
        public bllSendSMS(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getClientSMSDetails(modSendSMSparam vmodSendSMSparam)
        {
            throw new NotImplementedException();
        }

        public string SaveSMSDetails(string vsavefile, int vsmsprovider)
        {
            throw new NotImplementedException();
        }
    }
}
