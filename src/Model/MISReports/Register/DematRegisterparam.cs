/*
 * Inherited modReportCriteria filters plus a CSTATUS string.
 */
using System;

namespace Model.MISReports.Register
{
    [Serializable]
    public class DematRegisterparam : modReportCriteria
    {
        public string CSTATUS { get; set; }
    }
}
