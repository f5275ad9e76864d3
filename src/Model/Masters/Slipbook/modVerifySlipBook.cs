/*
 * Serializable holder of one long NBOOKNO, 0 unless set.
 */
using System;

namespace Model.Masters.Slipbook
{
    [Serializable]
    public class modVerifySlipBook
    {
        public long NBOOKNO { get; set; }
    }
}
