/*
 * Serializable holder of an LD connection string, firm number, account code and name, and LD
 * account code.
 */
using System;

namespace Model.Utility
{
    [Serializable]
    public class modFinancialTransferToLD
    {
        public string CLDCONNECTSTRING { get; set; }
        public string CFIRMNUMBER { get; set; }
        public string CACCOUNTCODE { get; set; }
        public string CACCOUNTNAME { get; set; }
        public string CLDACCOUNTCODE { get; set; }
    }
}
