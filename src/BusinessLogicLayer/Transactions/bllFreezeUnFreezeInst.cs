using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllFreezeUnFreezeInst : bllBase
    {
        public bllFreezeUnFreezeInst(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getFreezeUnFreeze()
        {
            throw new NotImplementedException();
        }

        public string SaveFreezeDetails(modFreezeUnFreeze vFreeze)
        {
            throw new NotImplementedException();
        }

        public modZipClass getUnFreezeDetails(string vInstruct)
        {
            throw new NotImplementedException();
        }

        public modZipClass getFreezeUnFreezeDetailsforEdit(string vClientID, bool vIsFreeze)
        {
            throw new NotImplementedException();
        }
    }
}
