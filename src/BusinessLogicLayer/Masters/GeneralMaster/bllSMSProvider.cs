using System;
using Model.Masters.GeneralMaster;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.GeneralMaster
{
    public class bllSMSProvider : bllBase
    {
        public bllSMSProvider(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getSMSProviderData()
        {
            throw new NotImplementedException();
        }

        public string saveEditDelete(modSMSProvider vmodSMSProvider)
        {
            throw new NotImplementedException();
        }
    }
}
