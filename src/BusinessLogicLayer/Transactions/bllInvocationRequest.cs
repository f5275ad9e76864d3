using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllInvocationRequest : bllBase
    {
        public bllInvocationRequest(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getInvocationPledgeOrderInfo(long vPledgeOrderNo)
        {
            throw new NotImplementedException();
        }
    }
}
