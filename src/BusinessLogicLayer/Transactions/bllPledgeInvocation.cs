using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllPledgeInvocation : bllBase
    {
        public bllPledgeInvocation(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass savePledgeInvocation(modUnPledgeClosure vobjClosure, out string vMSg)
        {
            throw new NotImplementedException();
        }

        public modZipClass getInvocationOrderInfo(modUnPledgeClosure vobjClosure, string vPledgeOrderNo)
        {
            throw new NotImplementedException();
        }
    }
}
