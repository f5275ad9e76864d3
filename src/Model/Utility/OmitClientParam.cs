/*
 * A client identifier with an omit-bill flag held as a string.
 */
using System;

namespace Model.Utility
{
    [Serializable]
    public class OmitClientParam
    {
        public string CCLIENTBOID { get; set; }
        public string COMITBILL { get; set; }
    }
}
