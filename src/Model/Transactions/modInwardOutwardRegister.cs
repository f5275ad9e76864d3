/*
 * An inward-outward entry with an inward number, a courier code and a required from-to date range
 * added.
 */
using System;

namespace Model.Transactions
{
    [Serializable]
    public class modInwardOutwardRegister : modInwardOutward
    {
        public long? NINWARDNO { get; set; }
        public string CCOURIERCODE { get; set; }
        public DateTime DFROMDATE { get; set; }
        public DateTime DTODATE { get; set; }
    }
}
