/*
 * Serializable record of CPROVIDERNAME, CURL, CUSERID, CPASSWORD, CSENDERID and a string CACTIVE,
 * with a Settings.Action.
 */
using System;

namespace Model.Masters.GeneralMaster
{
    [Serializable]
    public class modSMSProvider
    {
        public string CPROVIDERNAME { get; set; }
        public string CURL { get; set; }
        public string CUSERID { get; set; }
        public string CPASSWORD { get; set; }
        public string CSENDERID { get; set; }
        public string CACTIVE { get; set; }
        public Settings.Action Action { get; set; }
    }
}
