/*
 * One voucher line for a client and an account: entry id and type, voucher type and number, date,
 * amount, debit, credit and narration, with an Action; modJournalVoucher holds a list of these.
 */
using System;

namespace Model.Transactions
{
    [Serializable]
    public class modPaymentEntry
    {
        public long? NENTRYID { get; set; }
        public string CENTRYTYPE { get; set; }
        public string CVOUCHERTYPE { get; set; }
        public string CVOUCHERNO { get; set; }
        public DateTime? DENTRYDATE { get; set; }
        public string CCLIENTBOID { get; set; }
        public string CACCOUNTCODE { get; set; }
        /// <summary>
        /// Amount, debit and credit are separate nullable values; nothing in this class ties one to
        /// another.
        /// </summary>
        public double? NAMOUNT { get; set; }
        public double? NDEBIT { get; set; }
        public double? NCREDIT { get; set; }
        public string CNARRATION { get; set; }
        public Model.Settings.Action Action { get; set; }
    }
}
