using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllUnVerifyTransaction : bllVerifyInstruction
    {
        public bllUnVerifyTransaction(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetUnVerifyInstruction(modVerifyInstruction vmodVerifyInstruction)
        {
            // An instruction exported in a batch stays verified.
            return ZipWithSerialization(Match("Instruction", vmodVerifyInstruction, "CSTATUS = 'Verified' AND NBATCHNO IS NULL"));
        }

        public string UnVInstructionResult(modVerifyInstruction vmodVerifyInstruction)
        {
            return SetStatus(vmodVerifyInstruction, "Verified", "Entered", "unverified");
        }
    }
}
