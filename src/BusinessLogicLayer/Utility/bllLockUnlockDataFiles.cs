/*
 * Sets or clears the date up to which one kind of data is locked, keeping one DataLock row per
 * kind, and lists those rows. SaveInstructions in the base class reads the "Instruction" row and
 * refuses instructions whose execution date falls on or before it.
 */
using System;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllLockUnlockDataFiles : bllBase
    {
        public bllLockUnlockDataFiles(modUsers vUser)
            : base(vUser)
        {
        }

        public string saveLockUnlockDataFiles(modLockUnlockDataFiles vmodLockUnlockDataFiles)
        {
            if (string.IsNullOrWhiteSpace(vmodLockUnlockDataFiles.CDATATYPE))
                throw Refuse("The kind of data to lock is required");
            // A null lock date means unlock, so the kind's row is deleted rather than written.
            if (vmodLockUnlockDataFiles.DLOCKEDUPTO == null)
            {
                ExecuteNonQuery("DELETE FROM DataLock WHERE CDATATYPE = ?", vmodLockUnlockDataFiles.CDATATYPE);
                return vmodLockUnlockDataFiles.CDATATYPE + " unlocked";
            }
            WriteRecord("DataLock", vmodLockUnlockDataFiles);
            return vmodLockUnlockDataFiles.CDATATYPE + " locked up to " + vmodLockUnlockDataFiles.DLOCKEDUPTO.Value.ToString("dd-MMM-yyyy");
        }

        public modZipClass getdates()
        {
            return ZipQuery("SELECT * FROM DataLock ORDER BY CDATATYPE");
        }
    }
}
