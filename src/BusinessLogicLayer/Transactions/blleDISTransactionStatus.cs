using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class blleDISTransactionStatus : bllBase
    {
        public blleDISTransactionStatus(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass geteDISTransactionStatus(modEDISTransactionStatusParam vParam)
        {
            throw new NotImplementedException();
        }
    }
}
