/*
 * Invocation requests reuse the unpledge closure's pledge order lookup, passing a fresh model and
 * the order number as text.
 */
using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllInvocationRequest : bllUnPledgeClosure
    {
        public bllInvocationRequest(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getInvocationPledgeOrderInfo(long vPledgeOrderNo)
        {
            return getPledgeOrderInfo(new Model.Transactions.modUnPledgeClosure(), vPledgeOrderNo.ToString());
        }
    }
}
