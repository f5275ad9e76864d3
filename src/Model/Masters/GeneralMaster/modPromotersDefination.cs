/*
 * Serializable record of CCLIENTBOID and CISINCODE with a Settings.Action.
 */
using System;

namespace Model.Masters.GeneralMaster
{
    [Serializable]
    public class modPromotersDefination
    {
        public string CCLIENTBOID { get; set; }
        public string CISINCODE { get; set; }
        public Settings.Action Action { get; set; }
    }
}
