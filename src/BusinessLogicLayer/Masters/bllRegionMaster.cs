using System;
using Model.Masters;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllRegionMaster : bllBase
    {
        public bllRegionMaster(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetRegionMaster()
        {
            throw new NotImplementedException();
        }

        public string ConfigurationRegionMaster(modRegionMaster vmodRegionMaster)
        {
            throw new NotImplementedException();
        }
    }
}
