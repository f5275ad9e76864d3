/*
 * Serializable inward record: CSLIPBOOKTAG, CDISFORMAT, CPREFIX, NSTARTBOOKNO, NNOOFBOOKS,
 * NSLIPSPERBOOK, NSTARTSLIPNO and DINWARDDATE.
 */
using System;

namespace Model.Masters.Slipbook
{
    [Serializable]
    public class modSlipbookInward
    {
        public string CSLIPBOOKTAG { get; set; }
        public string CDISFORMAT { get; set; }
        public string CPREFIX { get; set; }
        public long NSTARTBOOKNO { get; set; }
        public int NNOOFBOOKS { get; set; }
        /// <summary>
        /// Like every number here it is non-nullable, so it reads 0 when unset.
        /// </summary>
        public int NSLIPSPERBOOK { get; set; }
        public long NSTARTSLIPNO { get; set; }
        public DateTime DINWARDDATE { get; set; }
    }
}
