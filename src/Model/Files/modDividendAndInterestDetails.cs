/*
 * Serializable row keyed by CCLIENTBOID and CISINCODE; DPAYMENTDATE and NAMOUNT are nullable, so a
 * missing date or amount stays null rather than taking a default.
 */
using System;

namespace Model.Files
{
    [Serializable]
    public class modDividendAndInterestDetails
    {
        public string CCLIENTBOID { get; set; }
        public string CISINCODE { get; set; }
        public DateTime? DPAYMENTDATE { get; set; }
        public string CTYPE { get; set; }
        public double? NAMOUNT { get; set; }
    }
}
