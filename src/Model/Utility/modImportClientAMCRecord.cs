/*
 * Serializable holder of a single file name, with no logic.
 */
using System;

namespace Model.Utility
{
    [Serializable]
    public class modImportClientAMCRecord
    {
        public string CFILENAME { get; set; }
    }
}
