/*
 * Carries one bill number only.
 */
using System;

namespace Model.Transactions
{
    [Serializable]
    public class modManualBillamendments
    {
        public string CBILLNO { get; set; }
    }
}
