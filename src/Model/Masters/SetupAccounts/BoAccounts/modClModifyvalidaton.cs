/*
 * Serializable pair of CCLIENTBOID and CPAN strings.
 */
using System;

namespace Model.Masters.SetupAccounts.BoAccounts
{
    [Serializable]
    public class modClModifyvalidaton
    {
        public string CCLIENTBOID { get; set; }
        public string CPAN { get; set; }
    }
}
