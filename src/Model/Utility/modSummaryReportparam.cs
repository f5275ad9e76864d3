/*
 * Serializable holder of a client BOID with a from–to date range.
 */
using System;

namespace Model.Utility
{
    [Serializable]
    public class modSummaryReportparam
    {
        public string CCLIENTBOID { get; set; }
        public DateTime DFROMDATE { get; set; }
        public DateTime DTODATE { get; set; }
    }
}
