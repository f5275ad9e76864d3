/*
 * Adds CHOLDINGTYPE and CISINCODE strings to the inherited report filters.
 */
using System;

namespace Model.MISReports
{
    [Serializable]
    public class modClientWiseHoldingPattern : modReportCriteria
    {
        public string CHOLDINGTYPE { get; set; }
        public string CISINCODE { get; set; }
    }
}
