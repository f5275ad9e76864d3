using System;
using Model.Masters;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllZonalMaster : bllBase
    {
        public bllZonalMaster(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetZonalMaster()
        {
            throw new NotImplementedException();
        }

        public string ConfigurationZonalMaster(modZonalMaster vmodZonalMaster)
        {
            throw new NotImplementedException();
        }
    }
}
