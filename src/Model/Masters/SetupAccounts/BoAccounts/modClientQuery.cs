/*
 * Serializable pair of CFIELDNAME and CSELECTED, both strings.
 */
using System;

namespace Model.Masters.SetupAccounts.BoAccounts
{
    [Serializable]
    public class modClientQuery
    {
        public string CFIELDNAME { get; set; }
        public string CSELECTED { get; set; }
    }
}
