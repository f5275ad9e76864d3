/*
 * Empty subclass of modReportCriteria that carries only the shared filters.
 */
using System;

namespace Model.MISReports.JM
{
    [Serializable]
    public class modZentechExportsPara : modReportCriteria
    {
    }
}
