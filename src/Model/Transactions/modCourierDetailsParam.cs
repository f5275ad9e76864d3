/*
 * One courier's code, POD number, status and optional date for a list of entry numbers, with a
 * required from-to date range.
 */
using System;
using System.Collections.Generic;

namespace Model.Transactions
{
    [Serializable]
    public class modCourierDetailsParam
    {
        public List<long> ENTRYNOS { get; set; }
        public string CCOURIERCODE { get; set; }
        public string CPODNO { get; set; }
        public string CPODSTATUS { get; set; }
        /// <summary>
        /// Nullable, unlike the range dates, so the POD date can be left out.
        /// </summary>
        public DateTime? DPODDATE { get; set; }
        public DateTime DFROMDATE { get; set; }
        public DateTime DTODATE { get; set; }
    }
}
