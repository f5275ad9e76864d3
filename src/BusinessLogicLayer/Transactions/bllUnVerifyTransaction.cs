/*
 * Reverses verification by reusing bllVerifyInstruction's helpers: it lists verified instructions
 * and moves chosen ones back to Entered.
 */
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
            // A null entry method matches every method, and verified instructions already in a
            // batch are not listed.
            return Instructions(vmodVerifyInstruction, "Verified", null);
        }

        public string UnVInstructionResult(modVerifyInstruction vmodVerifyInstruction)
        {
            // SetStatus refuses when none of the chosen ids is still Verified.
            return SetStatus(vmodVerifyInstruction, "Verified", "Entered", "unverified");
        }
    }
}
