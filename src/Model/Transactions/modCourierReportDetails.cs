/*
 * Selects courier records by courier code and a from-to date range.
 */
using System;

namespace Model.Transactions
{
    [Serializable]
    public class modCourierReportDetails
    {
        public string CCOURIERCODE { get; set; }
        public DateTime DFROMDATE { get; set; }
        public DateTime DTODATE { get; set; }
    }
}
