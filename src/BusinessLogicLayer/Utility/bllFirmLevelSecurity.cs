using System;
using System.Collections.Generic;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllFirmLevelSecurity : bllBase
    {
        public bllFirmLevelSecurity(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getUserOnLoad(string vUser)
        {
            throw new NotImplementedException();
        }

        public modZipClass getUserDetails(string vUser)
        {
            throw new NotImplementedException();
        }

        public string UpdateFirmSec(List<modFirmLevelSecurity> vmList, string vuser)
        {
            throw new NotImplementedException();
        }
    }
}
