/*
 * Slips are chosen by a date range and a branch, and optionally by book and slip number, which
 * stay null when not given.
 */
using System;

namespace Model.Transactions
{
    [Serializable]
    public class SlipReconciliationParam
    {
        public DateTime DFROMDATE { get; set; }
        public DateTime DTODATE { get; set; }
        public string CBRANCHCODE { get; set; }
        public long? NBOOKNO { get; set; }
        public long? NSLIPNO { get; set; }
    }
}
