/*
 * Finds the export batches of one instruction type on one execution day, and clears one batch's
 * number so that its instructions carry no batch again. Every query filters with the same day
 * condition.
 */
using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Utility
{
    public class bllReInitializeBatchNumber : bllBase
    {
        public bllReInitializeBatchNumber(modUsers vUser)
            : base(vUser)
        {
        }

        /// <summary>
        /// The day is a half-open range, so any time of day matches. For example, 5 Mar covers 5
        /// Mar 00:00 up to, but not including, 6 Mar 00:00.
        /// </summary>
        private const string OfTheDay = "NINSTRUCTIONTYPE = ? AND DEXECUTIONDATE >= ? AND DEXECUTIONDATE < ?";

        public modZipClass getBatchNo(int vInstructionType, DateTime vExecutionDate)
        {
            return ZipQuery("SELECT NBATCHNO, COUNT(*) AS NINSTRUCTIONS FROM Instruction WHERE " + OfTheDay + " AND NBATCHNO IS NOT NULL GROUP BY NBATCHNO", vInstructionType, vExecutionDate.Date, vExecutionDate.Date.AddDays(1));
        }

        public modZipClass getInstructionDetail(int vInstructionType, DateTime vExecutionDate, int vBatchno)
        {
            return ZipQuery("SELECT * FROM Instruction WHERE " + OfTheDay + " AND NBATCHNO = ?", vInstructionType, vExecutionDate.Date, vExecutionDate.Date.AddDays(1), vBatchno);
        }

        public string SaveBatchReInitial(int vInstructionType, DateTime vExecutionDate, int vBatchno)
        {
            int vCount = ExecuteNonQuery("UPDATE Instruction SET NBATCHNO = NULL WHERE " + OfTheDay + " AND NBATCHNO = ?", vInstructionType, vExecutionDate.Date, vExecutionDate.Date.AddDays(1), vBatchno);
            // Zero rows updated means there is no such batch for that day and type, which is
            // refused instead of being reported as done.
            if (vCount == 0)
                throw Refuse("There is no batch " + vBatchno + " of " + vExecutionDate.ToString("dd-MMM-yyyy"));
            return vCount + " instructions of batch " + vBatchno + " re-initialised";
        }
    }
}
