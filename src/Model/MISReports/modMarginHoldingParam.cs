/*
 * Adds a CCMBPID string to the inherited report filters.
 */
using System;

namespace Model.MISReports
{
    [Serializable]
    public class modMarginHoldingParam : modReportCriteria
    {
        public string CCMBPID { get; set; }
    }
}
