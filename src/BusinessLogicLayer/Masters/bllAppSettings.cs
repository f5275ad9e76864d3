using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllAppSettings : bllBase
    {
        public bllAppSettings(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getAppSettings()
        {
            throw new NotImplementedException();
        }

        public string SetAppConfigdetails(modUsers vmodUsers, modSMTPSettings vmodSMTPSettings)
        {
            throw new NotImplementedException();
        }
    }
}
