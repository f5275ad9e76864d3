/*
 * Empty subclass; it carries just the shared modReportCriteria filters.
 */
using System;

namespace Model.MISReports
{
    [Serializable]
    public class modClientAgeingForThreeYears : modReportCriteria
    {
    }
}
