/*
 * Adds a CISINCODE string to the inherited report filters.
 */
using System;

namespace Model.MISReports
{
    [Serializable]
    public class modAUMReportPara : modReportCriteria
    {
        public string CISINCODE { get; set; }
    }
}
