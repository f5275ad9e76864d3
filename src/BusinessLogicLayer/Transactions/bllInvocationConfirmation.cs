using System;
using Model;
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

        /// <summary>
        /// The entered invocations where the account is the pledgor or the pledgee (all of them for no account).
        /// </summary>
        public modZipClass getInvokConfirm(string vClientID)
        {
            return ZipQuery("SELECT * FROM InstructionDetail WHERE NINSTRUCTIONTYPE = ? AND CSTATUS = 'Entered' AND IFNULL(?, '') IN ('', CCLIENTBOID, CCOUNTERBOID)", (int)InstructionType.Invocation, vClientID);
        }

        public string SaveInvokConfirm(modInvocationConfirmation vobjInvokConfirm)
        {
            return Confirm(vobjInvokConfirm.INSTRUCTIONIDS, vobjInvokConfirm.CREJECTIONCODE, InstructionType.Invocation);
        }
    }
}
