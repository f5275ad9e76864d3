/*
 * A connection string and a firm number, both strings.
 */
using System;

namespace Model.Utility
{
    [Serializable]
    public class ClientAccountVerificationParam
    {
        public string CLDCONNECTSTRING { get; set; }
        public string CFIRMNUMBER { get; set; }
    }
}
