/*
 * Serializable record of CCLIENTBOID, NBOOKNO, an NFROMSLIPNO to NTOSLIPNO span and a CREASON;
 * modDestroySlips reuses this shape.
 */
using System;

namespace Model.Masters.Slipbook
{
    [Serializable]
    public class modStopCheckBook
    {
        public string CCLIENTBOID { get; set; }
        public long NBOOKNO { get; set; }
        public long NFROMSLIPNO { get; set; }
        public long NTOSLIPNO { get; set; }
        public string CREASON { get; set; }
    }
}
