/*
 * Adds a nullable long NIMPORTNO to the inherited report filters.
 */
using System;

namespace Model.MISReports
{
    [Serializable]
    public class modImportedInstructionsDetails : modReportCriteria
    {
        public long? NIMPORTNO { get; set; }
    }
}
