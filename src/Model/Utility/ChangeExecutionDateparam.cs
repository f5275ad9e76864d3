/*
 * An execution date and a new execution date, narrowed by an optional int type and a client.
 */
using System;

namespace Model.Utility
{
    [Serializable]
    public class ChangeExecutionDateparam
    {
        public DateTime DEXECUTIONDATE { get; set; }
        public DateTime DNEWEXECUTIONDATE { get; set; }
        public int? NINSTRUCTIONTYPE { get; set; }
        public string CCLIENTBOID { get; set; }
    }
}
