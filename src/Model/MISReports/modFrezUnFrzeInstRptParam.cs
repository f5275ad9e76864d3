/*
 * Adds a nullable int NINSTRUCTIONTYPE to the inherited report filters.
 */
using System;

namespace Model.MISReports
{
    [Serializable]
    public class modFrezUnFrzeInstRptParam : modReportCriteria
    {
        public int? NINSTRUCTIONTYPE { get; set; }
    }
}
