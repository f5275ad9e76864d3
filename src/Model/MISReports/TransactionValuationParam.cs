/*
 * Adds a CISINCODE string to the inherited report filters.
 */
using System;

namespace Model.MISReports
{
    [Serializable]
    public class TransactionValuationParam : modReportCriteria
    {
        public string CISINCODE { get; set; }
    }
}
