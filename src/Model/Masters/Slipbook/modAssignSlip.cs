/*
 * Serializable assignment record: CCLIENTBOID, NBOOKNO, DASSIGNDATE, CSLIPBOOKTAG, CPREFIX,
 * NSTARTSLIPNO and NNOOFSLIPS; the numbers and the date are not nullable, so unset ones read 0 or
 * DateTime.MinValue.
 */
using System;

namespace Model.Masters.Slipbook
{
    [Serializable]
    public class modAssignSlip
    {
        public string CCLIENTBOID { get; set; }
        public long NBOOKNO { get; set; }
        public DateTime DASSIGNDATE { get; set; }
        public string CSLIPBOOKTAG { get; set; }
        public string CPREFIX { get; set; }
        public long NSTARTSLIPNO { get; set; }
        public int NNOOFSLIPS { get; set; }
    }
}
