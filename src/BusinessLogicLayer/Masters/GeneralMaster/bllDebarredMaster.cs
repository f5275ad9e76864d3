using System;
using Model.Masters.GeneralMaster;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.GeneralMaster
{
    public class bllDebarredMaster : bllBase
    {
        public bllDebarredMaster(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetdebarredMaster()
        {
            throw new NotImplementedException();
        }

        public string ConfigurationDebaredMaster(modDebarredMaster vobjdebarredMaster)
        {
            throw new NotImplementedException();
        }
    }
}
