using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Utility
{
    public class bllSELVOTECApiSettings : bllBase
    {
        public bllSELVOTECApiSettings(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getSelvotecApiDetails()
        {
            throw new NotImplementedException();
        }

        public string SaveSELVOTECApiSetting(modSELVOTECApiSettings vmod)
        {
            throw new NotImplementedException();
        }
    }
}
