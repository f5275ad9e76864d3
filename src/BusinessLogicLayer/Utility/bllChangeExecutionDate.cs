/*
 * Moves instructions of one execution date to a new date. Movable is the shared filter and Values
 * gives its parameters in placeholder order, so the listing and the update pick the same rows.
 * SetProcedure refuses a new date that falls within a data lock or on a holiday, and it refuses
 * when nothing was moved.
 */
using System;
using System.Linq;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllChangeExecutionDate : bllBase
    {
        public bllChangeExecutionDate(modUsers vUser)
            : base(vUser)
        {
        }

        /// <summary>
        /// The instructions of the day, of the type and account where given, that are neither exported nor rejected.
        /// </summary>
        private const string Movable = "DEXECUTIONDATE >= ? AND DEXECUTIONDATE < ? AND (? IS NULL OR NINSTRUCTIONTYPE = ?) AND IFNULL(?, '') IN ('', CCLIENTBOID) "
            + "AND NBATCHNO IS NULL AND CSTATUS <> 'Rejected'";

        private static object[] Values(ChangeExecutionDateparam vParam)
        {
            // The order follows Movable's placeholders: start of the day, start of the next day,
            // the type twice (a null type matches any type), then the account.
            return new object[] { vParam.DEXECUTIONDATE.Date, vParam.DEXECUTIONDATE.Date.AddDays(1), vParam.NINSTRUCTIONTYPE, vParam.NINSTRUCTIONTYPE, vParam.CCLIENTBOID };
        }

        public modZipClass getChangeExecutionDate(ChangeExecutionDateparam vmodChangeExecutionDate)
        {
            return ZipQuery("SELECT * FROM Instruction WHERE " + Movable, Values(vmodChangeExecutionDate));
        }

        public string SetProcedure(ChangeExecutionDateparam vmodChangeExecutionDate)
        {
            // Only the date part of the new date is kept.
            DateTime vNewDate = vmodChangeExecutionDate.DNEWEXECUTIONDATE.Date;
            // Any instruction lock reaching to or past the new date blocks it; a lock up to day 10
            // blocks moves to day 10 or earlier.
            if (Convert.ToInt64(ExecuteScalar("SELECT COUNT(*) FROM DataLock WHERE CDATATYPE = 'Instruction' AND DLOCKEDUPTO >= ?", vNewDate)) > 0)
                throw Refuse("Instructions are locked on " + vNewDate.ToString("dd-MMM-yyyy"));
            if (Exists("Holiday", "DHOLIDAYDATE", vNewDate))
                throw Refuse(vNewDate.ToString("dd-MMM-yyyy") + " is a holiday");
            // The new date is bound first because the SET placeholder comes before Movable's
            // placeholders, and the rest follow from Values.
            int vCount = ExecuteNonQuery("UPDATE Instruction SET DEXECUTIONDATE = ? WHERE " + Movable, new object[] { vNewDate }.Concat(Values(vmodChangeExecutionDate)).ToArray());
            // Zero rows updated means no instruction was movable, and the request is refused.
            if (vCount == 0)
                throw Refuse("No instruction of " + vmodChangeExecutionDate.DEXECUTIONDATE.ToString("dd-MMM-yyyy") + " is left to move");
            return vCount + " instructions moved to " + vNewDate.ToString("dd-MMM-yyyy");
        }
    }
}
