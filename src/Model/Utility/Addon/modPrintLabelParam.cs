/*
 * A from and to client identifier range with a branch code.
 */
using System;

namespace Model.Utility.Addon
{
    [Serializable]
    public class modPrintLabelParam
    {
        public string CFROMBOID { get; set; }
        public string CTOBOID { get; set; }
        public string CBRANCHCODE { get; set; }
    }
}
