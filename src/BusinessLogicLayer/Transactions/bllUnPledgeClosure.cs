using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllUnPledgeClosure : bllBase
    {
        public bllUnPledgeClosure(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getPledgeOrderInfo(modUnPledgeClosure vobjClosure, string vPledgeOrderNo)
        {
            throw new NotImplementedException();
        }

        public modZipClass getPledgeDetailAccSlip(modUnPledgeClosure vobjUnpledge)
        {
            throw new NotImplementedException();
        }

        public void getSlipNumber(long vSlipNumber)
        {
            throw new NotImplementedException();
        }

        public modZipClass saveUnPledgeClosure(modUnPledgeClosure vobjClosure, out string vMSg)
        {
            throw new NotImplementedException();
        }
    }
}
