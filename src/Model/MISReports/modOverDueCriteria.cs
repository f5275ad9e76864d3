/*
 * Same addition as modExceptionalCriteria: an int NDAYS, 0 unless set.
 */
using System;

namespace Model.MISReports
{
    [Serializable]
    public class modOverDueCriteria : modReportCriteria
    {
        public int NDAYS { get; set; }
    }
}
