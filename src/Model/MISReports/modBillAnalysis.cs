/*
 * Serializable holder for one CBRANCHCODE; it does not extend modReportCriteria.
 */
using System;

namespace Model.MISReports
{
    [Serializable]
    public class modBillAnalysis
    {
        public string CBRANCHCODE { get; set; }
    }
}
