/*
 * The same two strings as ClientAccountVerificationParam: a connection string and a firm number.
 */
using System;

namespace Model.Utility.Ld_Demat
{
    [Serializable]
    public class LdDematUpdateparam
    {
        public string CLDCONNECTSTRING { get; set; }
        public string CFIRMNUMBER { get; set; }
    }
}
