/*
 * Serializable parameter pair: CLDCONNECTSTRING and CFIRMNUMBER, both strings.
 */
using System;

namespace Model.Files
{
    [Serializable]
    public class modLDDematComparison
    {
        public string CLDCONNECTSTRING { get; set; }
        public string CFIRMNUMBER { get; set; }
    }
}
