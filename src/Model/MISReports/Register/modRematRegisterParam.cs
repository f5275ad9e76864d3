/*
 * Inherited modReportCriteria filters plus a CSTATUS string.
 */
using System;

namespace Model.MISReports.Register
{
    [Serializable]
    public class modRematRegisterParam : modReportCriteria
    {
        public string CSTATUS { get; set; }
    }
}
