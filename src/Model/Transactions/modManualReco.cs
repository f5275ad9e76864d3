/*
 * An account code with a required from-to date range.
 */
using System;

namespace Model.Transactions
{
    [Serializable]
    public class modManualReco
    {
        public string CACCOUNTCODE { get; set; }
        public DateTime DFROMDATE { get; set; }
        public DateTime DTODATE { get; set; }
    }
}
