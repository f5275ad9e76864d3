/*
 * Shared modReportCriteria filters plus one CBSDA string.
 */
using System;

namespace Model.MISReports
{
    [Serializable]
    public class BSDAReportParam : modReportCriteria
    {
        public string CBSDA { get; set; }
    }
}
