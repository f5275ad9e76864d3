/*
 * A region's code and name with the Action to apply; branches point at regions by this code.
 */
using System;

namespace Model.Masters
{
    [Serializable]
    public class modRegionMaster
    {
        public string CREGIONCODE { get; set; }
        public string CREGIONNAME { get; set; }
        public Settings.Action Action { get; set; }
    }
}
