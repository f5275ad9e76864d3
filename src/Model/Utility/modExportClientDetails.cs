/*
 * Serializable holder of a single new-year string, with no logic.
 */
using System;

namespace Model.Utility
{
    [Serializable]
    public class modExportClientDetails
    {
        public string CNEWYEAR { get; set; }
    }
}
