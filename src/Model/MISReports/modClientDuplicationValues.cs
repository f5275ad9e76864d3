/*
 * Has no members of its own, only the modReportCriteria filters.
 */
using System;

namespace Model.MISReports
{
    [Serializable]
    public class modClientDuplicationValues : modReportCriteria
    {
    }
}
