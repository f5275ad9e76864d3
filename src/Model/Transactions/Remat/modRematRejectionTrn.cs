/*
 * One rejection: client, ISIN, reference number and rejection code.
 */
using System;

namespace Model.Transactions.Remat
{
    [Serializable]
    public class modRematRejectionTrn
    {
        public string CCLIENTBOID { get; set; }
        public string CISINCODE { get; set; }
        public string CREFERENCENO { get; set; }
        public string CREJECTIONCODE { get; set; }
    }
}
