using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllInwardOutward : bllBase
    {
        public bllInwardOutward(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getInwardDoucumentDetails(modInwardOutward vmodInwardOutward, bool vIsAll)
        {
            throw new NotImplementedException();
        }

        public string SaveInwardOutward(modInwardOutward vmodInwardOutward)
        {
            throw new NotImplementedException();
        }

        public modZipClass getDocumentCode()
        {
            throw new NotImplementedException();
        }
    }
}
