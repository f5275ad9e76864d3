/*
 * Serializable record of CPLEDGEEBOID, CPLEDGEENAME, a nullable int NPRIORITY and a
 * Settings.Action.
 */
using System;

namespace Model.Masters.GeneralMaster
{
    [Serializable]
    public class modPledgeePreference
    {
        public string CPLEDGEEBOID { get; set; }
        public string CPLEDGEENAME { get; set; }
        public int? NPRIORITY { get; set; }
        public Settings.Action Action { get; set; }
    }
}
