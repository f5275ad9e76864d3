/*
 * Uses the same three names as modReportCriteria, CFROMBOID, CTOBOID and CBRANCHCODE, but neither
 * inherits from it nor has dates.
 */
using System;

namespace Model.Masters.SetupAccounts.BoAccounts
{
    [Serializable]
    public class modClientPasswordMailerparam
    {
        public string CFROMBOID { get; set; }
        public string CTOBOID { get; set; }
        public string CBRANCHCODE { get; set; }
    }
}
