/*
 * Serializable record of three group strings, code, name and type, and a Settings.Action.
 */
using System;

namespace Model.Masters.GeneralMaster
{
    [Serializable]
    public class modGroupMaster
    {
        public string CGROUPCODE { get; set; }
        public string CGROUPNAME { get; set; }
        public string CGROUPTYPE { get; set; }
        public Settings.Action Action { get; set; }
    }
}
