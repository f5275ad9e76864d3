/*
 * Serializable holder of a file name, voucher type, account code and one entry date.
 */
using System;

namespace Model.Utility
{
    [Serializable]
    public class modBulkCashBankImportParam
    {
        public string CFILENAME { get; set; }
        public string CVOUCHERTYPE { get; set; }
        public string CACCOUNTCODE { get; set; }
        public DateTime DENTRYDATE { get; set; }
    }
}
