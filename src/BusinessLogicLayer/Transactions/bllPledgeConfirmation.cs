using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllPledgeConfirmation : bllBase
    {
        public bllPledgeConfirmation(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getUnPledgeConfirmation(modPledgeConfirmation vmodPledgeConfirmation)
        {
            throw new NotImplementedException();
        }

        public string SaveUnPledgeConfirmation(modPledgeConfirmation vmodPledgeConfirmation)
        {
            throw new NotImplementedException();
        }
    }
}
