/*
 * A voucher's type, number and date over a list of modPaymentEntry lines; each line also carries
 * an Action of its own besides the voucher's.
 */
using System;
using System.Collections.Generic;

namespace Model.Transactions
{
    [Serializable]
    public class modJournalVoucher
    {
        public string CVOUCHERTYPE { get; set; }
        public string CVOUCHERNO { get; set; }
        public DateTime? DENTRYDATE { get; set; }
        public Model.Settings.Action Action { get; set; }
        public List<modPaymentEntry> Lines { get; set; }
    }
}
