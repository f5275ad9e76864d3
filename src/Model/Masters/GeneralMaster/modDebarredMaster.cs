/*
 * Serializable record of CPAN, CNAME, CORDERNO and a nullable DORDERDATE, with a Settings.Action
 * attached.
 */
using System;

namespace Model.Masters.GeneralMaster
{
    [Serializable]
    public class modDebarredMaster
    {
        public string CPAN { get; set; }
        public string CNAME { get; set; }
        public string CORDERNO { get; set; }
        public DateTime? DORDERDATE { get; set; }
        public Settings.Action Action { get; set; }
    }
}
