/*
 * An optional bill date with a client identifier.
 */
using System;

namespace Model.Utility.Addon
{
    [Serializable]
    public class UnmarkFinTransferFlagParam
    {
        public DateTime? DBILLDATE { get; set; }
        public string CCLIENTBOID { get; set; }
    }
}
