/*
 * Saves pledge invocations through the unpledge closure logic with the Invocation type, and looks
 * up the pledge order an invocation closes just as a closure does.
 */
using System;
using Model;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllPledgeInvocation : bllUnPledgeClosure
    {
        public bllPledgeInvocation(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass savePledgeInvocation(modUnPledgeClosure vobjClosure, out string vMSg)
        {
            return SaveAgainstPledge(vobjClosure, InstructionType.Invocation, out vMSg);
        }

        public modZipClass getInvocationOrderInfo(modUnPledgeClosure vobjClosure, string vPledgeOrderNo)
        {
            return getPledgeOrderInfo(vobjClosure, vPledgeOrderNo);
        }
    }
}
