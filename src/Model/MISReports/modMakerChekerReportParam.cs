/*
 * Adds CENTEREDBY and CVERIFIEDBY strings to the inherited report filters.
 */
using System;

namespace Model.MISReports
{
    [Serializable]
    public class modMakerChekerReportParam : modReportCriteria
    {
        public string CENTEREDBY { get; set; }
        public string CVERIFIEDBY { get; set; }
    }
}
