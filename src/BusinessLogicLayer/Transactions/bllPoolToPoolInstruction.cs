/*
 * Handles pool-to-pool slips: the lookup drops the status SlipDetail returns, and the save passes
 * the slip's own Action to SaveSlip with the PoolToPool type.
 */
using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllPoolToPoolInstruction : bllBase
    {
        public bllPoolToPoolInstruction(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getSerialNoDetail(modPoolToPoolInstruction vmodPoolToPoolInstructionD)
        {
            string vStatus;
            return SlipDetail(vmodPoolToPoolInstructionD, out vStatus);
        }

        public string SavePoolToPoolInstruction(modPoolToPoolInstruction vmodPoolToPoolInstructionD)
        {
            return SaveSlip(vmodPoolToPoolInstructionD, vmodPoolToPoolInstructionD.Action, Model.InstructionType.PoolToPool);
        }
    }
}
