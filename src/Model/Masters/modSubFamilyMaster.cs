/*
 * A sub-family under one family and branch, with the Action to apply; clients point at it by
 * sub-family code.
 */
using System;

namespace Model.Masters
{
    [Serializable]
    public class modSubFamilyMaster
    {
        public string CSUBFAMILYCODE { get; set; }
        public string CSUBFAMILYNAME { get; set; }
        public string CFAMILYCODE { get; set; }
        public string CBRANCHCODE { get; set; }
        public Settings.Action Action { get; set; }
    }
}
