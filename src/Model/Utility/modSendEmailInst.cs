/*
 * Serializable holder of an execution date and a nullable batch number and entry method.
 */
using System;

namespace Model.Utility
{
    [Serializable]
    public class modSendEmailInst
    {
        public DateTime DEXECUTIONDATE { get; set; }
        public int? NBATCHNO { get; set; }
        public int? NENTRYMETHOD { get; set; }
    }
}
