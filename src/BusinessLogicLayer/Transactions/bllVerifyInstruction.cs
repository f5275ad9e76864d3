using System;
using Model.Settings;
using Model.Transactions;
using Model.User;
using System.Collections.Generic;
using System.Linq;

namespace BusinessLogicLayer.Transactions
{
    public class bllVerifyInstruction : bllBase
    {
        public bllVerifyInstruction(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetVerifyInstruction(modVerifyInstruction vmodVerifyInstruction, int ventryMethod)
        {
            return Instructions(vmodVerifyInstruction, "Entered", ventryMethod);
        }

        public string GetVInstructionResult(modVerifyInstruction vmodVerifyInstruction)
        {
            return SetStatus(vmodVerifyInstruction, "Entered", "Verified", "verified");
        }

        public modZipClass GetHoldingDetails(string vClientBOID, string visincode)
        {
            return ZipQuery("SELECT h.*, i.CISINNAME FROM Holding h LEFT JOIN ISIN i ON i.CISINCODE = h.CISINCODE WHERE h.CCLIENTBOID = ? AND IFNULL(?, '') IN ('', h.CISINCODE)", vClientBOID, visincode);
        }

        /// <summary>
        /// The instructions in a status that match the criteria (and the entry method, where given); a verified one exported in a batch stays as it is.
        /// </summary>
        protected modZipClass Instructions(modVerifyInstruction vCriteria, string vStatus, int? vEntryMethod)
        {
            return ZipWithSerialization(Match("Instruction", vCriteria, "CSTATUS = ? AND (? IS NULL OR NENTRYMETHOD = ?) AND (? <> 'Verified' OR NBATCHNO IS NULL)", vStatus, vEntryMethod, vEntryMethod, vStatus));
        }

        /// <summary>
        /// Moves the instructions chosen from one status to the next; those in another status stay as they are, and a refusal moves none.
        /// </summary>
        protected string SetStatus(modVerifyInstruction vChosen, string vFromStatus, string vToStatus, string vDone)
        {
            int vCount = Atomic(() => (vChosen.INSTRUCTIONIDS ?? new List<long>()).Sum(vID => SetInstructionStatus(vID, vFromStatus, vToStatus, vChosen.CREJECTIONCODE)));
            if (vCount == 0)
                throw Refuse("None of the instructions chosen is " + vFromStatus.ToLower());
            return vCount + " instructions " + vDone;
        }
    }
}
