/*
 * One client over a required from-to date range.
 */
using System;

namespace Model.Transactions
{
    [Serializable]
    public class modEDISTransactionStatusParam
    {
        public string CCLIENTBOID { get; set; }
        public DateTime DFROMDATE { get; set; }
        public DateTime DTODATE { get; set; }
    }
}
