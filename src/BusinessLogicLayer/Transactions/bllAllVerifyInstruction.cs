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

        // Verifies the ids of the VerifyList and rejects those of the RejectList with the code that follows, all or none.
        public string SaveAllDetails(ListContainer vContainer)
        {
            List<long> vReject = (List<long>)vContainer[1];
            if (vReject != null && vReject.Count > 0 && !Exists("Rejection", "CREJECTIONCODE", vContainer[2] ?? ""))
                throw Refuse("A rejection code of the rejection master is required");
            return Atomic(() => Move((List<long>)vContainer[0], "Entered", "Verified", null) + " instructions verified, " + Move(vReject, "Entered", "Rejected", (string)vContainer[2]) + " rejected");
        }

        // The instructions in the status of the types given, of the accounts of the DP given (a BOID starts with its DP ID).
        protected modZipClass Instructions(List<InstructionType> vTypes, string vDPID, string vStatus)
        {
            return ZipQuery("SELECT i.*, c.CCLIENTNAME FROM Instruction i LEFT JOIN ClientMaster c ON c.CCLIENTBOID = i.CCLIENTBOID WHERE i.CSTATUS = ? AND i.NINSTRUCTIONTYPE IN (SELECT value FROM json_each(?)) "
                + "AND i.CCLIENTBOID LIKE IFNULL(?, '') || '%'", vStatus, "[" + string.Join(",", (vTypes ?? new List<InstructionType>()).Select(t => (int)t)) + "]", vDPID);
        }

        // Moves each instruction (and its holdings) from the status to the next; one in another status is refused.
        protected int Move(List<long> vIDs, string vFrom, string vTo, string vRejectionCode)
        {
            vIDs = vIDs ?? new List<long>();
            foreach (long vID in vIDs)
                if (SetInstructionStatus(vID, vFrom, vTo, vRejectionCode) == 0)
                    throw Refuse("Instruction " + vID + " is not " + vFrom.ToLower());
            return vIDs.Count;
        }
    }
}
