/*
 * Lists instructions of chosen types in one status for a DP. In one Atomic call it verifies some
 * entered ids and rejects others.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllAllVerifyInstruction : bllBase
    {
        public bllAllVerifyInstruction(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getVerifyDetails(List<InstructionType> vInstructionType, string vCurrDPID)
        {
            return Instructions(vInstructionType, vCurrDPID, "Entered");
        }

        // Verifies the ids of the first list and rejects those of the second with the code that follows.
        public string SaveAllDetails(ListContainer vContainer)
        {
            List<long> vReject = (List<long>)vContainer[1];
            // The code is checked only when there are ids to reject.
            if (vReject != null && vReject.Count > 0 && !Exists("Rejection", "CREJECTIONCODE", vContainer[2] ?? ""))
                throw Refuse("A rejection code of the rejection master is required");
            // The verify Move runs before the reject Move, so an id in both lists is verified and
            // then refused as no longer entered.
            return Atomic(() => Move((List<long>)vContainer[0], "Entered", "Verified", null) + " instructions verified, " + Move(vReject, "Entered", "Rejected", (string)vContainer[2]) + " rejected");
        }

        // The instructions of the types given and of the DP's accounts (a BOID starts with its DP ID).
        protected modZipClass Instructions(List<InstructionType> vTypes, string vDPID, string vStatus)
        {
            // Types go as a JSON array such as [1,5], read by json_each. A null DP ID gives LIKE
            // '%', which matches every BOID.
            return ZipQuery("SELECT * FROM Instruction WHERE CSTATUS = ? AND NINSTRUCTIONTYPE IN (SELECT value FROM json_each(?)) AND CCLIENTBOID LIKE IFNULL(?, '') || '%'", vStatus, "[" + string.Join(",", vTypes.Select(t => (int)t)) + "]", vDPID);
        }

        protected int Move(List<long> vIDs, string vFrom, string vTo, string vRejectionCode)
        {
            vIDs = vIDs ?? new List<long>();
            // An id already moved, listed twice or in another status is refused.
            foreach (long vID in vIDs)
                if (SetInstructionStatus(vID, vFrom, vTo, vRejectionCode) == 0)
                    throw Refuse("Instruction " + vID + " is not " + vFrom.ToLower());
            // Returns the number of ids, each of which changed.
            return vIDs.Count;
        }
    }
}
