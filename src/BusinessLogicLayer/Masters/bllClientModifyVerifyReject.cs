using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllClientModifyVerifyReject : bllBase
    {
        public bllClientModifyVerifyReject(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetBOModifyVerifyReject(string vType)
        {
            throw new NotImplementedException();
        }

        public string SaveBoModifyVerifyReject(string vFileNames)
        {
            throw new NotImplementedException();
        }
    }
}
