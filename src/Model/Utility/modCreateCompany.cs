/*
 * Serializable holder of company code, name, DP id and logo bytes.
 */
using System;

namespace Model.Utility
{
    [Serializable]
    public class modCreateCompany
    {
        public string CCOMPANYCODE { get; set; }
        public string CCOMPANYNAME { get; set; }
        public string CDPID { get; set; }
        public byte[] PLOGO { get; set; }
    }
}
