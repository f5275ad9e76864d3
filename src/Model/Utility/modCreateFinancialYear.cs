/*
 * Serializable holder of a financial year label with its start and end dates.
 */
using System;

namespace Model.Utility
{
    [Serializable]
    public class modCreateFinancialYear
    {
        public string CFINANCIALYEAR { get; set; }
        public DateTime DSTARTDATE { get; set; }
        public DateTime DENDDATE { get; set; }
    }
}
