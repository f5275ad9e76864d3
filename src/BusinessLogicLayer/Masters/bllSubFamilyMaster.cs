using System;
using Model.Masters;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllSubFamilyMaster : bllBase
    {
        public bllSubFamilyMaster(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetSubFamilyMaster(string vBranchCodeDeSerialization)
        {
            throw new NotImplementedException();
        }

        public string ConfigurationSubFamilyMaster(modSubFamilyMaster vmmod)
        {
            throw new NotImplementedException();
        }
    }
}
