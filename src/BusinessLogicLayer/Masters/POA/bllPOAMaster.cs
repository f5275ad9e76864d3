using System;
using Model.Masters.POA;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.POA
{
    public class bllPOAMaster : bllBase
    {
        public bllPOAMaster(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getClientDetails(string vBOID)
        {
            throw new NotImplementedException();
        }

        public string SavePOAMaster(modPOAMaster vmodPOAMaster)
        {
            throw new NotImplementedException();
        }
    }
}
