using System;

namespace Model.MISReports
{
    /// <summary>
    /// The filters the MIS reports share: a period, a day the report is made as on, a range of accounts and a branch; what is left empty filters nothing.
    /// </summary>
    [Serializable]
    public class modReportCriteria
    {
        public DateTime DFROMDATE { get; set; }
        public DateTime DTODATE { get; set; }
        public DateTime DASONDATE { get; set; }
        public string CFROMBOID { get; set; }
        public string CTOBOID { get; set; }
        public string CBRANCHCODE { get; set; }
    }
}
