using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllPledgeConfirmation : bllPledgeRequest
    {
        public bllPledgeConfirmation(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getUnPledgeConfirmation(modPledgeConfirmation vmodPledgeConfirmation)
        {
            return ZipWithSerialization(Match("Instruction", vmodPledgeConfirmation, "CSTATUS = 'Entered' AND NINSTRUCTIONTYPE IN (9, 10, 11)"));
        }

        /// <summary>
        /// Confirms a pledge, unpledge or invocation entered (with its pledge sequence number), or with a rejection code rejects it.
        /// </summary>
        public string SaveUnPledgeConfirmation(modPledgeConfirmation vmodPledgeConfirmation)
        {
            modPledgeConfirmation v = vmodPledgeConfirmation;
            return TakeStep(string.IsNullOrEmpty(v.CREJECTIONCODE) ? "Verify" : "Reject", new[] { new[] { Convert.ToString(v.NINSTRUCTIONID), v.CREJECTIONCODE ?? v.CREFERENCENO } }, null);
        }
    }
}
