/*
 * Lists freezes and unfreezes by status for verification and moves the chosen ones between Entered
 * and Verified. The status in the parameter sets the direction: Entered or null verifies, and
 * Verified unverifies. Every id is checked before any move, and the moves then run in one Atomic
 * call through Move.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllFreezeUnfreezeVerify : bllAllVerifyInstruction
    {
        public bllFreezeUnfreezeVerify(modUsers vUser)
            : base(vUser)
        {
        }

        // The freezes and unfreezes in the status given (Entered to verify, Verified and not exported in a batch to unverify).
        public modZipClass getFreezeUnfreezeVerifyDetails(modFreezeUnfreezeParam vParam)
        {
            // Each filter is skipped when its value is null. A type of null or 0 matches both
            // types, a null account matches every account, and a null status means Entered.
            // NBATCHNO IS NULL leaves out rows already in a batch.
            return ZipQuery("SELECT * FROM Instruction WHERE NINSTRUCTIONTYPE IN (14, 15) AND IFNULL(?, 0) IN (0, NINSTRUCTIONTYPE) AND IFNULL(?, '') IN ('', CCLIENTBOID) AND CSTATUS = IFNULL(?, 'Entered') AND NBATCHNO IS NULL",
                (int?)vParam.NINSTRUCTIONTYPE, vParam.CCLIENTBOID, vParam.CSTATUS);
        }

        // A freeze that an unfreeze lifts stays verified.
        public string SaveFreezeUnFreezeVerifyUnverifyDetails(List<modFreezeUnFreeze> vlist, modFreezeUnfreezeParam vParam)
        {
            string vFrom = vParam.CSTATUS ?? "Entered";
            // A row with no id becomes 0, which matches no instruction and is refused by the check
            // below.
            List<long> vIDs = vlist.Select(r => r.NINSTRUCTIONID ?? 0).ToList();
            // When unverifying, the bound true makes the test refuse an instruction that any
            // instruction other than a rejected one refers to. When verifying, NOT (false AND ...)
            // is always true, so only the type is checked.
            foreach (long vID in vIDs)
                if (ExecuteScalar("SELECT 1 FROM Instruction i WHERE NINSTRUCTIONID = ? AND NINSTRUCTIONTYPE IN (14, 15) AND NOT (? AND EXISTS (SELECT 1 FROM Instruction "
                    + "WHERE NREFINSTRUCTIONID = i.NINSTRUCTIONID AND CSTATUS <> 'Rejected'))", vID, vFrom == "Verified") == null)
                    throw Refuse("Instruction " + vID + " is no freeze or unfreeze, or an unfreeze lifts it");
            // Move's result forms the count in the message, so three Entered ids would read "3
            // instructions verified".
            return Atomic(() => Move(vIDs, vFrom, vFrom == "Verified" ? "Entered" : "Verified", null)) + " instructions " + (vFrom == "Verified" ? "unverified" : "verified");
        }
    }
}
