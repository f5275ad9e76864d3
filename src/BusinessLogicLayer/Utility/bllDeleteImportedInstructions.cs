/*
 * Lets whole imports of instructions be listed by day, looked at, and deleted. Deleting is all or
 * nothing: an import is removed only while every one of its instructions is still 'Entered' and in
 * no batch.
 */
using System;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllDeleteImportedInstructions : bllBase
    {
        public bllDeleteImportedInstructions(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getImportedInstructionsBatchNo(DeleteImportedInstructionsParam vparam)
        {
            // Imports are grouped by number with their instruction counts for a single execution
            // day, from its midnight up to the next.
            return ZipQuery("SELECT NIMPORTNO, COUNT(*) AS NINSTRUCTIONS FROM Instruction WHERE NENTRYMETHOD = 1 AND DEXECUTIONDATE >= ? AND DEXECUTIONDATE < ? GROUP BY NIMPORTNO",
                vparam.DEXECUTIONDATE.Date, vparam.DEXECUTIONDATE.Date.AddDays(1));
        }

        public modZipClass getDeleteImportedInstructions(DeleteImportedInstructionsParam vparam)
        {
            return ZipQuery("SELECT * FROM Instruction WHERE NENTRYMETHOD = 1 AND NIMPORTNO = ? ORDER BY NINSTRUCTIONID", vparam.NIMPORTNO);
        }

        public string setDeleteImportedInstructions(DeleteImportedInstructionsParam vparam)
        {
            // Any instruction of the import that has left 'Entered' or has a batch number blocks
            // the delete, and the count of such instructions goes into the refusal.
            object vDone = ExecuteScalar("SELECT COUNT(*) FROM Instruction WHERE NENTRYMETHOD = 1 AND NIMPORTNO = ? AND (CSTATUS <> 'Entered' OR NBATCHNO IS NOT NULL)", vparam.NIMPORTNO);
            if (Convert.ToInt64(vDone) > 0)
                throw Refuse(vDone + " instructions of import " + vparam.NIMPORTNO + " are verified, rejected or exported");
            return ExecuteNonQuery("DELETE FROM Instruction WHERE NENTRYMETHOD = 1 AND NIMPORTNO = ?", vparam.NIMPORTNO) + " imported instructions deleted";
        }
    }
}
