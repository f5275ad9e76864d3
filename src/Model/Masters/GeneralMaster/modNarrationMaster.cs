/*
 * Serializable record pairing CNARRATIONCODE with CNARRATION, plus a Settings.Action.
 */
using System;

namespace Model.Masters.GeneralMaster
{
    [Serializable]
    public class modNarrationMaster
    {
        public string CNARRATIONCODE { get; set; }
        public string CNARRATION { get; set; }
        public Settings.Action Action { get; set; }
    }
}
