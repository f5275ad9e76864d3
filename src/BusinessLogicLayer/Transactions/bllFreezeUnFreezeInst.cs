/*
 * Lists the freezes in force, saves entered freezes and unfreezes, loads a freeze so it can be
 * lifted, and lists entered ones for editing. InForce is the shared rule: a verified type 14
 * instruction that no instruction other than a rejected one refers to through NREFINSTRUCTIONID,
 * leaving out the one id bound to its placeholder. That exclusion lets an unfreeze being edited
 * still see the freeze it lifts. Callers append further AND filters and bind null to that
 * placeholder when no id is to be left out.
 */
using System;
using System.Data;
using Model;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    // Freezes of an account (or of an ISIN or a quantity of it) and the unfreezes that lift them (NREFINSTRUCTIONID), verified as other instructions.
    public class bllFreezeUnFreezeInst : bllBase
    {
        // Verified freezes that no unfreeze but the one given lifts or is to lift.
        private const string InForce = "SELECT * FROM Instruction i WHERE NINSTRUCTIONTYPE = 14 AND CSTATUS = 'Verified' AND NOT EXISTS (SELECT 1 FROM Instruction WHERE NREFINSTRUCTIONID = i.NINSTRUCTIONID "
            + "AND CSTATUS <> 'Rejected' AND NINSTRUCTIONID IS NOT ?)";

        public bllFreezeUnFreezeInst(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getFreezeUnFreeze()
        {
            // With null bound, "NINSTRUCTIONID IS NOT NULL" holds for any referring instruction
            // that has an id. A freeze that has any pending or verified unfreeze is therefore left
            // out.
            return ZipQuery(InForce, (object)null);
        }

        public string SaveFreezeDetails(modFreezeUnFreeze vFreeze)
        {
            // For a Modify or Delete, the stored row must be an Entered type 14 or 15 instruction.
            // When no row is found, "Entered".Equals(null) is false and the call is refused.
            if (vFreeze.Action != Model.Settings.Action.Add && !"Entered".Equals(ExecuteScalar("SELECT CSTATUS FROM Instruction WHERE NINSTRUCTIONID = ? AND NINSTRUCTIONTYPE IN (14, 15)", vFreeze.NINSTRUCTIONID)))
                throw Refuse("Only an entered freeze or unfreeze can change");
            if (vFreeze.Action != Model.Settings.Action.Delete)
            {
                ClientStatus(vFreeze.CCLIENTBOID);
                Require("ISIN", "CISINCODE", vFreeze.CISINCODE);
                // For an unfreeze, the freeze in NREFINSTRUCTIONID must be in force for the same
                // account. The unfreeze's own id is bound as the excluded one, so editing the
                // unfreeze does not hide the freeze it lifts.
                if (vFreeze.NINSTRUCTIONTYPE != InstructionType.Freeze && GetDataTable(InForce + " AND NINSTRUCTIONID = ? AND CCLIENTBOID = ?", vFreeze.NINSTRUCTIONID, vFreeze.NREFINSTRUCTIONID, vFreeze.CCLIENTBOID).Rows.Count == 0)
                    throw Refuse("Freeze " + vFreeze.NREFINSTRUCTIONID + " of account " + vFreeze.CCLIENTBOID + " is not in force");
                // Any type other than Freeze is stored as Unfreeze.
                vFreeze.NINSTRUCTIONTYPE = vFreeze.NINSTRUCTIONTYPE == InstructionType.Freeze ? InstructionType.Freeze : InstructionType.Unfreeze;
            }
            // A Delete skips the checks above and goes straight to SaveRecord once it has passed
            // the Entered check.
            return SaveRecord("Instruction", "NINSTRUCTIONID", vFreeze, vFreeze.Action, "DEXECUTIONDATE");
        }

        public modZipClass getUnFreezeDetails(string vInstruct)
        {
            // Binding null leaves out no id. A freeze that is unknown, not yet verified or already
            // lifted is refused rather than returning an empty result.
            DataTable dt = GetDataTable(InForce + " AND NINSTRUCTIONID = ?", null, vInstruct);
            if (dt.Rows.Count == 0)
                throw Refuse("Freeze " + vInstruct + " is not in force");
            return ZipWithSerialization(dt);
        }

        public modZipClass getFreezeUnFreezeDetailsforEdit(string vClientID, bool vIsFreeze)
        {
            // vIsFreeze chooses type 14 for freezes or type 15 for unfreezes, and only rows still
            // Entered are returned.
            return ZipQuery("SELECT * FROM Instruction WHERE CCLIENTBOID = ? AND NINSTRUCTIONTYPE = ? AND CSTATUS = 'Entered'", vClientID, vIsFreeze ? 14 : 15);
        }
    }
}
