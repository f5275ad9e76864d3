/*
 * Serializable holder of nullable GST percent, interest rate and due days, and a GST number.
 */
using System;

namespace Model.Utility
{
    [Serializable]
    public class modCompanyParameter
    {
        public double? NGSTPERCENT { get; set; }
        public double? NINTERESTRATE { get; set; }
        public int? NBILLDUEDAYS { get; set; }
        public string CGSTNUMBER { get; set; }
    }
}
