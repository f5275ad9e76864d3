/*
 * Lists entered unpledge instructions that match the screen's criteria, and confirms or rejects
 * the chosen ones through the shared Confirm step.
 */
using System;
using Model;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllUnPledgeConfirmation : bllBase
    {
        public bllUnPledgeConfirmation(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getPledgeConfirmationDetail(modPledgeConfirmation vmodPledgeConfirmation)
        {
            // Only unpledge instructions still in Entered status are listed; the type is bound as
            // its integer value.
            return ZipWithSerialization(Match("InstructionDetail", vmodPledgeConfirmation, "NINSTRUCTIONTYPE = ? AND CSTATUS = 'Entered'", (int)InstructionType.Unpledge));
        }

        public string SavePledgeConfirmationDetail(modPledgeConfirmation vmodPledgeConfirmation)
        {
            // The chosen ids go to Confirm with the rejection code, if any, and the unpledge type.
            return Confirm(vmodPledgeConfirmation.INSTRUCTIONIDS, vmodPledgeConfirmation.CREJECTIONCODE, InstructionType.Unpledge);
        }
    }
}
