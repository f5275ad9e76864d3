/*
 * Voucher type, prefix and optional start number, like modVoucherSeries but without an Action.
 */
using System;

namespace Model.Transactions
{
    [Serializable]
    public class modPaymentVoucherSeries
    {
        public string CVOUCHERTYPE { get; set; }
        public string CPREFIX { get; set; }
        public long? NSTARTNO { get; set; }
    }
}
