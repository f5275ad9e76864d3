using System;
using System.Collections.Generic;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllFreezeUnfreezeVerify : bllBase
    {
        public bllFreezeUnfreezeVerify(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getFreezeUnfreezeVerifyDetails(modFreezeUnfreezeParam vParam)
        {
            throw new NotImplementedException();
        }

        public string SaveFreezeUnFreezeVerifyUnverifyDetails(List<modFreezeUnFreeze> vlist, modFreezeUnfreezeParam vParam)
        {
            throw new NotImplementedException();
        }
    }
}
