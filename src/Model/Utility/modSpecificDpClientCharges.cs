/*
 * Serializable holder of a DP id, client id, charge code and nullable rate.
 */
using System;

namespace Model.Utility
{
    [Serializable]
    public class modSpecificDpClientCharges
    {
        public string CDPID { get; set; }
        public string CCLIENTID { get; set; }
        public string CCHARGECODE { get; set; }
        public double? NRATE { get; set; }
    }
}
