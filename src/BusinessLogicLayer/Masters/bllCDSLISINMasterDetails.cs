using System;
using Model.Files;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllCDSLISINMasterDetails : bllBase
    {
        public bllCDSLISINMasterDetails(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getAllCDSLIsinDetail(modCDSLISINMaster vmodCDSLISINMaster)
        {
            throw new NotImplementedException();
        }

        public modCDSLISINMaster getCDSLIsinDetail(modCDSLISINMaster vmodCDSLISINMaster)
        {
            throw new NotImplementedException();
        }
    }
}
