using System;

namespace Model.Transactions
{
    [Serializable]
    public class modPaymentEntry
    {
        public string CENTRYTYPE { get; set; }
    }
}
