/*
 * Serializable pair of CCONDITIONFIELD and CCONDITIONVALUE strings.
 */
using System;

namespace Model.Masters.SetupAccounts.BoAccounts
{
    [Serializable]
    public class modClientQueryparam
    {
        public string CCONDITIONFIELD { get; set; }
        public string CCONDITIONVALUE { get; set; }
    }
}
