/*
 * Serializable search criteria of six strings: CCLIENTBOID, CCLIENTNAME, CPAN, CBRANCHCODE,
 * CMOBILENO and CEMAILID; each is null until set.
 */
using System;

namespace Model.Masters.SetupAccounts.BoAccounts
{
    [Serializable]
    public class modQueryFinderCriteria
    {
        public string CCLIENTBOID { get; set; }
        public string CCLIENTNAME { get; set; }
        public string CPAN { get; set; }
        public string CBRANCHCODE { get; set; }
        public string CMOBILENO { get; set; }
        public string CEMAILID { get; set; }
    }
}
