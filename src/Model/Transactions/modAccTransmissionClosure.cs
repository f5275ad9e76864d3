/*
 * Client, reason code and a from-to date range; both dates are required.
 */
using System;

namespace Model.Transactions
{
    [Serializable]
    public class modAccTransmissionClosure
    {
        public string CCLIENTBOID { get; set; }
        public string CREASONCODE { get; set; }
        public DateTime DFROMDATE { get; set; }
        public DateTime DTODATE { get; set; }
    }
}
