/*
 * Adds NCOUNTERS, a non-nullable int that defaults to 0.
 */
using System;

namespace Model.MISReports
{
    [Serializable]
    public class modSubBrokerTrackerCriteria : modReportCriteria
    {
        public int NCOUNTERS { get; set; }
    }
}
