using System;
using Model.Settings;
using Model.User;
using Model.Utility.Ld_Demat;

namespace BusinessLogicLayer.Utility.Ld_Demat
{
    public class bllLdDematUpdate : bllBase
    {
        public bllLdDematUpdate(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getLdDematUpdate(LdDematUpdateparam vLdDematUpdateparam)
        {
            throw new NotImplementedException();
        }

        public string SetLDDematProcedure(LdDematUpdateparam vLdDematUpdateparam)
        {
            throw new NotImplementedException();
        }

        public modZipClass getLdDematDelete(LdDematUpdateparam vLdDematUpdateparam)
        {
            throw new NotImplementedException();
        }

        public string SetLDDematDeleteProcedure(LdDematUpdateparam vLdDematUpdateparam)
        {
            throw new NotImplementedException();
        }
    }
}
