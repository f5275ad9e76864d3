/*
 * Adds a CEXCHANGEID string to the inherited report filters.
 */
using System;

namespace Model.MISReports.Register
{
    [Serializable]
    public class modClientUCCRegisterParam : modReportCriteria
    {
        public string CEXCHANGEID { get; set; }
    }
}
