/*
 * Serializable record of CMSGCODE, CMESSAGE and a CACTIVE flag held as a string, plus a
 * Settings.Action.
 */
using System;

namespace Model.Masters.GeneralMaster
{
    [Serializable]
    public class modSMSMsgDetails
    {
        public string CMSGCODE { get; set; }
        public string CMESSAGE { get; set; }
        public string CACTIVE { get; set; }
        public Settings.Action Action { get; set; }
    }
}
