/*
 * Lists rejected instructions and moves chosen ids back to Verified through the parent's
 * Instructions and Move.
 */
using System;
using System.Collections.Generic;
using Model;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllAllReVerifyInstruction : bllAllVerifyInstruction
    {
        public bllAllReVerifyInstruction(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getReVerifyDetails(List<InstructionType> vInstructionType, string vCurrDPID)
        {
            return Instructions(vInstructionType, vCurrDPID, "Rejected");
        }

        public string SaveReVerifyAllDetails(ListContainer vContainer)
        {
            // Here the ids sit at index 1 of the container. A null list moves nothing and reports
            // 0.
            return Atomic(() => Move((List<long>)vContainer[1], "Rejected", "Verified", null)) + " instructions verified again";
        }
    }
}
