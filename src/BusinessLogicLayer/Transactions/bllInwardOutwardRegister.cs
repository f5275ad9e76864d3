using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllInwardOutwardRegister : bllBase
    {
        public bllInwardOutwardRegister(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getInwardOutwardRegister(modInwardOutwardRegister vmodInwardOutward, bool vIsAll)
        {
            throw new NotImplementedException();
        }

        public string SaveInwardOutwardRegister(modInwardOutwardRegister vmodInwardOutward)
        {
            throw new NotImplementedException();
        }
    }
}
