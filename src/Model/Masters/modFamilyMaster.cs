/*
 * A family under one branch, with the Action to apply; clients and sub-families point at it by
 * family code.
 */
using System;

namespace Model.Masters
{
    [Serializable]
    public class modFamilyMaster
    {
        public string CFAMILYCODE { get; set; }
        public string CFAMILYNAME { get; set; }
        public string CBRANCHCODE { get; set; }
        public Settings.Action Action { get; set; }
    }
}
