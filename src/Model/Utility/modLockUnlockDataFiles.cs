/*
 * Serializable holder of a data type string and a nullable locked-up-to date.
 */
using System;

namespace Model.Utility
{
    [Serializable]
    public class modLockUnlockDataFiles
    {
        public string CDATATYPE { get; set; }
        public DateTime? DLOCKEDUPTO { get; set; }
    }
}
