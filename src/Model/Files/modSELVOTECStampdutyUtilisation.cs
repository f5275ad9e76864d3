/*
 * Serializable row per CSTATECODE and DMONTH, with nullable NCOLLECTED and NUTILISED doubles.
 */
using System;

namespace Model.Files
{
    [Serializable]
    public class modSELVOTECStampdutyUtilisation
    {
        public string CSTATECODE { get; set; }
        public DateTime? DMONTH { get; set; }
        public double? NCOLLECTED { get; set; }
        public double? NUTILISED { get; set; }
    }
}
