/*
 * Adds CCHANNEL and CSTATUS strings to the inherited report filters.
 */
using System;

namespace Model.MISReports.Register
{
    [Serializable]
    public class modMISSendingDetails : modReportCriteria
    {
        public string CCHANNEL { get; set; }
        public string CSTATUS { get; set; }
    }
}
