/*
 * Empty subclass; it carries just the inherited modReportCriteria filters.
 */
using System;

namespace Model.MISReports
{
    [Serializable]
    public class ClientOpenCloseParam : modReportCriteria
    {
    }
}
