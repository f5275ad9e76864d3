/*
 * Empty subclass of modReportCriteria that carries only the shared filters.
 */
using System;

namespace Model.MISReports
{
    [Serializable]
    public class modClientMinorToMajorparam : modReportCriteria
    {
    }
}
