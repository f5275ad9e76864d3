/*
 * Adds a nullable int NINSTRUCTIONTYPE and a CSTATUS string to the inherited filters.
 */
using System;

namespace Model.MISReports.Register
{
    [Serializable]
    public class modExDematRematDocStatusParam : modReportCriteria
    {
        public int? NINSTRUCTIONTYPE { get; set; }
        public string CSTATUS { get; set; }
    }
}
