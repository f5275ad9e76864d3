/*
 * Declares nothing; it carries only the shared modReportCriteria filters.
 */
using System;

namespace Model.MISReports
{
    [Serializable]
    public class modDebitorsAgeingParam : modReportCriteria
    {
    }
}
