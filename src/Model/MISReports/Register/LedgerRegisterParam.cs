/*
 * Adds a CVOUCHERTYPE string to the inherited report filters.
 */
using System;

namespace Model.MISReports.Register
{
    [Serializable]
    public class LedgerRegisterParam : modReportCriteria
    {
        public string CVOUCHERTYPE { get; set; }
    }
}
