using System;
using Model.Masters.ViewDetails;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.ViewDetail
{
    public class bllISINMaster : bllBase
    {
        public bllISINMaster(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getAllIsinDetail(modISINMaster vmodISINMaster)
        {
            throw new NotImplementedException();
        }

        public modISINMaster getIsinDetail(modISINMaster vmodISINMaster)
        {
            throw new NotImplementedException();
        }
    }
}
