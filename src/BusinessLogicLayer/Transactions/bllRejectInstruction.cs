/*
 * Rejects entered instructions: the listing shows Entered ones of the entry method given, and the
 * save moves them to Rejected through SetStatus.
 */
using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllRejectInstruction : bllVerifyInstruction
    {
        public bllRejectInstruction(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetRejectInstruction(modVerifyInstruction vmodVerifyInstruction, int ventryMethod)
        {
            return Instructions(vmodVerifyInstruction, "Entered", ventryMethod);
        }

        public string GetRejInstructionResult(modVerifyInstruction vmodVerifyInstruction)
        {
            // A null code is tested as empty, so a missing or unknown code is refused before any
            // status changes.
            if (!Exists("Rejection", "CREJECTIONCODE", vmodVerifyInstruction.CREJECTIONCODE ?? ""))
                throw Refuse("A rejection code of the rejection master is required");
            return SetStatus(vmodVerifyInstruction, "Entered", "Rejected", "rejected");
        }
    }
}
