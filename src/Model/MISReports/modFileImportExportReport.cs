/*
 * Adds a CDIRECTION string to the inherited report filters.
 */
using System;

namespace Model.MISReports
{
    [Serializable]
    public class modFileImportExportReport : modReportCriteria
    {
        public string CDIRECTION { get; set; }
    }
}
