/*
 * A voucher type's number prefix and optional start number, with the Action to apply to the
 * series.
 */
using System;

namespace Model.Masters
{
    [Serializable]
    public class modVoucherSeries
    {
        public string CVOUCHERTYPE { get; set; }
        public string CPREFIX { get; set; }
        public long? NSTARTNO { get; set; }
        public Settings.Action Action { get; set; }
    }
}
