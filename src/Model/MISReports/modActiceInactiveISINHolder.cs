/*
 * Adds a CISINSTATUS string to the inherited report filters.
 */
using System;

namespace Model.MISReports
{
    [Serializable]
    public class modActiceInactiveISINHolder : modReportCriteria
    {
        public string CISINSTATUS { get; set; }
    }
}
