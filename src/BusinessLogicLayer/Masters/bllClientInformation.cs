using System;
using Model;
using Model.Masters;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllClientInformation : bllBase
    {
        public bllClientInformation(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetclientInfo(modClientInformation vmodClientInformation, Package vPk)
        {
            throw new NotImplementedException();
        }

        public modZipClass getBOIDByLDcodePAN(string vPANLdCode, string vflag)
        {
            throw new NotImplementedException();
        }

        public modZipClass getFeesCode(string vBOID)
        {
            throw new NotImplementedException();
        }
    }
}
