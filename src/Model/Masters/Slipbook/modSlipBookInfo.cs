/*
 * Serializable lookup of CCLIENTBOID, CSLIPBOOKTAG and CSTATUS, with nullable long NBOOKNO and
 * NSLIPNO, so either can be left out.
 */
using System;

namespace Model.Masters.Slipbook
{
    [Serializable]
    public class modSlipBookInfo
    {
        public string CCLIENTBOID { get; set; }
        public long? NBOOKNO { get; set; }
        public long? NSLIPNO { get; set; }
        public string CSLIPBOOKTAG { get; set; }
        public string CSTATUS { get; set; }
    }
}
