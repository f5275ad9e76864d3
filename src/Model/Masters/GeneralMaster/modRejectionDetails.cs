/*
 * Serializable record of CREJECTIONCODE and CREJECTIONREASON, plus a Settings.Action.
 */
using System;

namespace Model.Masters.GeneralMaster
{
    [Serializable]
    public class modRejectionDetails
    {
        public string CREJECTIONCODE { get; set; }
        public string CREJECTIONREASON { get; set; }
        public Settings.Action Action { get; set; }
    }
}
