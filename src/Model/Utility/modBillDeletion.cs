/*
 * Serializable holder of a bill date, bill number and client BOID.
 */
using System;

namespace Model.Utility
{
    [Serializable]
    public class modBillDeletion
    {
        public DateTime DBILLDATE { get; set; }
        public string CBILLNO { get; set; }
        public string CCLIENTBOID { get; set; }
    }
}
