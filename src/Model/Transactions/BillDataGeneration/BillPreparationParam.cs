/*
 * What a bill run needs: local and server output paths, a bill date, a from-to period and one
 * client; unset dates are DateTime.MinValue.
 */
using System;

namespace Model.Transactions.BillDataGeneration
{
    [Serializable]
    public class BillPreparationParam
    {
        public string cLocalOutputPath { get; set; }
        public string cServerOutputPath { get; set; }
        public DateTime DBILLDATE { get; set; }
        public DateTime DFROMDATE { get; set; }
        public DateTime DTODATE { get; set; }
        public string CCLIENTBOID { get; set; }
    }
}
