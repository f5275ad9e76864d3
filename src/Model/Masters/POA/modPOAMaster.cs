/*
 * Serializable record linking CCLIENTBOID to CPOAID from a nullable DEFFECTIVEFROM, with a
 * Settings.Action.
 */
using System;

namespace Model.Masters.POA
{
    [Serializable]
    public class modPOAMaster
    {
        public string CCLIENTBOID { get; set; }
        public string CPOAID { get; set; }
        public DateTime? DEFFECTIVEFROM { get; set; }
        public Settings.Action Action { get; set; }
    }
}
