using System;
using Model.Masters.GeneralMaster;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.GeneralMaster
{
    public class bllNarrationMaster : bllBase
    {
        public bllNarrationMaster(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetNarrationMaster()
        {
            throw new NotImplementedException();
        }

        public string ConfigurationNarrationMaster(modNarrationMaster vmmodNarrationMaster)
        {
            throw new NotImplementedException();
        }
    }
}
