/*
 * Serializable holder of a from date and a to date, with no logic.
 */
using System;

namespace Model.Utility
{
    [Serializable]
    public class modInterestCalculationJV
    {
        public DateTime DFROMDATE { get; set; }
        public DateTime DTODATE { get; set; }
    }
}
