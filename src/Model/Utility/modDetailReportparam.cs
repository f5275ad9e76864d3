/*
 * Serializable holder of a from–to date range and a branch code.
 */
using System;

namespace Model.Utility
{
    [Serializable]
    public class modDetailReportparam
    {
        public DateTime DFROMDATE { get; set; }
        public DateTime DTODATE { get; set; }
        public string CBRANCHCODE { get; set; }
    }
}
