/*
 * Inherited modReportCriteria filters plus a CACCOUNTSTATUS string.
 */
using System;

namespace Model.MISReports.ClientStatus
{
    [Serializable]
    public class modClientAccountStatus : modReportCriteria
    {
        public string CACCOUNTSTATUS { get; set; }
    }
}
