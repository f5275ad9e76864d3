using System;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllClientAccountVerification : bllBase
    {
        public bllClientAccountVerification(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getLDFirmList(string vcLDConnectString)
        {
            throw new NotImplementedException();
        }

        public modZipClass getClientAccountVerification(ClientAccountVerificationParam vClientAccountVerificationParam)
        {
            throw new NotImplementedException();
        }

        public string setClientAccountVerification(ClientAccountVerificationParam vClientAccountVerificationParam)
        {
            throw new NotImplementedException();
        }
    }
}
