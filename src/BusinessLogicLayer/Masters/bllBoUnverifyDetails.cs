using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllBoUnverifyDetails : bllBase
    {
        public bllBoUnverifyDetails(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetBoUnVerify(modUsers vCurrentUser)
        {
            throw new NotImplementedException();
        }

        public string GetUnVerifyResult(string vfileName)
        {
            throw new NotImplementedException();
        }
    }
}
