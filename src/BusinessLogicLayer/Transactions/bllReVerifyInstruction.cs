/*
 * Takes rejected instructions back to Verified: the listing shows Rejected ones with no entry
 * method filter, and the save clears the rejection code before SetStatus moves them.
 */
using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllReVerifyInstruction : bllVerifyInstruction
    {
        public bllReVerifyInstruction(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetReVerifyInstruction(modVerifyInstruction vmodVerifyInstruction)
        {
            return Instructions(vmodVerifyInstruction, "Rejected", null);
        }

        public string GetReInstructionResult(modVerifyInstruction vmodVerifyInstruction)
        {
            vmodVerifyInstruction.CREJECTIONCODE = null;
            return SetStatus(vmodVerifyInstruction, "Rejected", "Verified", "verified again");
        }
    }
}
