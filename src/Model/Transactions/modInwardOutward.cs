/*
 * One register entry with a direction string, an optional date, a client, a document code, a
 * reference, remarks and an Action.
 */
using System;

namespace Model.Transactions
{
    [Serializable]
    public class modInwardOutward
    {
        public long? NENTRYNO { get; set; }
        public string CDIRECTION { get; set; }
        public DateTime? DENTRYDATE { get; set; }
        public string CCLIENTBOID { get; set; }
        public string CDOCUMENTCODE { get; set; }
        public string CREFERENCENO { get; set; }
        public string CREMARKS { get; set; }
        public Settings.Action Action { get; set; }
    }
}
