/*
 * Client, ISIN and a required from-to date range for the rejection report.
 */
using System;

namespace Model.Transactions.Demat
{
    [Serializable]
    public class modDematRejectionReport
    {
        public string CCLIENTBOID { get; set; }
        public string CISINCODE { get; set; }
        public DateTime DFROMDATE { get; set; }
        public DateTime DTODATE { get; set; }
    }
}
