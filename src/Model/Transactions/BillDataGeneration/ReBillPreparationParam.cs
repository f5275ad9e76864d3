/*
 * Like BillPreparationParam but without a period: output paths, bill date and client only.
 */
using System;

namespace Model.Transactions.BillDataGeneration
{
    [Serializable]
    public class ReBillPreparationParam
    {
        public string cLocalOutputPath { get; set; }
        public string cServerOutputPath { get; set; }
        public DateTime DBILLDATE { get; set; }
        public string CCLIENTBOID { get; set; }
    }
}
