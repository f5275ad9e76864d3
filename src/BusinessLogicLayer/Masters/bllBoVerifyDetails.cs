using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllBoVerifyDetails : bllBase
    {
        public bllBoVerifyDetails(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetClientInfo(string vCboSelection)
        {
            throw new NotImplementedException();
        }

        public modZipClass GetClientOtherDetails(string vInternalRefNo)
        {
            throw new NotImplementedException();
        }

        public string GetVerifyResult(string vfileName)
        {
            throw new NotImplementedException();
        }
    }
}
