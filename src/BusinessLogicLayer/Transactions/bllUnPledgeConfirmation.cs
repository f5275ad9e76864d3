using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllUnPledgeConfirmation : bllBase
    {
        public bllUnPledgeConfirmation(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getPledgeConfirmationDetail(modPledgeConfirmation vmodPledgeConfirmation)
        {
            throw new NotImplementedException();
        }

        public string SavePledgeConfirmationDetail(modPledgeConfirmation vmodPledgeConfirmation)
        {
            throw new NotImplementedException();
        }
    }
}
