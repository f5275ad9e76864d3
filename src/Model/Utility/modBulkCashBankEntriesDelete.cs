/*
 * Serializable holder of a voucher type, an account code and a from–to date range.
 */
using System;

namespace Model.Utility
{
    [Serializable]
    public class modBulkCashBankEntriesDelete
    {
        public string CVOUCHERTYPE { get; set; }
        public string CACCOUNTCODE { get; set; }
        public DateTime DFROMDATE { get; set; }
        public DateTime DTODATE { get; set; }
    }
}
