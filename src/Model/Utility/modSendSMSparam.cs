/*
 * Serializable holder of a message code and a branch code.
 */
using System;

namespace Model.Utility
{
    [Serializable]
    public class modSendSMSparam
    {
        public string CMSGCODE { get; set; }
        public string CBRANCHCODE { get; set; }
    }
}
