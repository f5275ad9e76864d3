/*
 * Serializable range NFROMBOOKNO to NTOBOOKNO, both long, under a CSLIPBOOKTAG.
 */
using System;

namespace Model.Masters.Slipbook
{
    [Serializable]
    public class modPrintDISBookParam
    {
        public string CSLIPBOOKTAG { get; set; }
        public long NFROMBOOKNO { get; set; }
        public long NTOBOOKNO { get; set; }
    }
}
