/*
 * Declares nothing; only the inherited modReportCriteria filters apply here.
 */
using System;

namespace Model.MISReports
{
    [Serializable]
    public class modBillAnalysisCriteria : modReportCriteria
    {
    }
}
