/*
 * Adds a CPOAID string to the inherited report filters.
 */
using System;

namespace Model.MISReports.Register
{
    [Serializable]
    public class modPOARegisterReportParam : modReportCriteria
    {
        public string CPOAID { get; set; }
    }
}
