using System;

namespace Model.Transactions.BillDataGeneration
{
    [Serializable]
    public class BillPreparationParam
    {
        public string cLocalOutputPath { get; set; }
        public string cServerOutputPath { get; set; }
    }
}
