/*
 * Serializable row keyed by CMARKETTYPE and CSETTLEMENTNO, with nullable DTRADEDATE, DPAYINDATE
 * and DPAYOUTDATE, so missing dates stay null.
 */
using System;

namespace Model.Masters.ViewDetails
{
    [Serializable]
    public class modSettlementMaster
    {
        public string CMARKETTYPE { get; set; }
        public string CSETTLEMENTNO { get; set; }
        public DateTime? DTRADEDATE { get; set; }
        public DateTime? DPAYINDATE { get; set; }
        public DateTime? DPAYOUTDATE { get; set; }
    }
}
