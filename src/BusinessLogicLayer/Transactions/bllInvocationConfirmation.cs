using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllInvocationConfirmation : bllBase
    {
        public bllInvocationConfirmation(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getInvokConfirm(string vClientID)
        {
            throw new NotImplementedException();
        }

        public string SaveInvokConfirm(modInvocationConfirmation vobjInvokConfirm)
        {
            throw new NotImplementedException();
        }
    }
}
