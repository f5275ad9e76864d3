/*
 * Serializable holder of a from–to date range and a login name.
 */
using System;

namespace Model.Utility
{
    [Serializable]
    public class modDailyHitReportParam
    {
        public DateTime DFROMDATE { get; set; }
        public DateTime DTODATE { get; set; }
        public string CLOGINNAME { get; set; }
    }
}
