/*
 * Same shape as DormantAccountParam: inherited report filters only.
 */
using System;

namespace Model.MISReports
{
    [Serializable]
    public class DormantAccountParamReport : modReportCriteria
    {
    }
}
