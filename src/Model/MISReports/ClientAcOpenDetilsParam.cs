/*
 * Shared modReportCriteria filters plus a CEVENT string.
 */
using System;

namespace Model.MISReports
{
    [Serializable]
    public class ClientAcOpenDetilsParam : modReportCriteria
    {
        public string CEVENT { get; set; }
    }
}
