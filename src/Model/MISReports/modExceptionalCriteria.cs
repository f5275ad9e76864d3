/*
 * Adds NDAYS, a plain int that is 0 when not set.
 */
using System;

namespace Model.MISReports
{
    [Serializable]
    public class modExceptionalCriteria : modReportCriteria
    {
        public int NDAYS { get; set; }
    }
}
