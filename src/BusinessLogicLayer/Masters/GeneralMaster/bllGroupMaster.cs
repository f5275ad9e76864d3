using System;
using Model.Masters.GeneralMaster;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.GeneralMaster
{
    public class bllGroupMaster : bllBase
    {
        public bllGroupMaster(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetGroupMaster()
        {
            throw new NotImplementedException();
        }

        public string ConfigurationGroupMaster(modGroupMaster vobjGroupMaster)
        {
            throw new NotImplementedException();
        }
    }
}
