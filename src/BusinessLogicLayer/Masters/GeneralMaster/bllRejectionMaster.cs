using System;
using Model.Masters.GeneralMaster;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.GeneralMaster
{
    public class bllRejectionMaster : bllBase
    {
        public bllRejectionMaster(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetRejectionMaster()
        {
            throw new NotImplementedException();
        }

        public string ConfigurationRejectionMaster(modRejectionDetails vobjRejectionMaster)
        {
            throw new NotImplementedException();
        }
    }
}
