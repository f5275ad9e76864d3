/*
 * Serializable record of CISINCODE and CREASON with a Settings.Action.
 */
using System;

namespace Model.Masters.GeneralMaster
{
    [Serializable]
    public class modISINRateExclude
    {
        public string CISINCODE { get; set; }
        public string CREASON { get; set; }
        public Settings.Action Action { get; set; }
    }
}
