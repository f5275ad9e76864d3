/*
 * One client over a from-to date range; both dates are required.
 */
using System;

namespace Model.Utility.AuditTrail
{
    [Serializable]
    public class modClientAuditTrail
    {
        public string CCLIENTBOID { get; set; }
        public DateTime DFROMDATE { get; set; }
        public DateTime DTODATE { get; set; }
    }
}
