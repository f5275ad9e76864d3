/*
 * Filters instructions by client, status, entering user, branch and region over a required from-to
 * range; any of the string filters may be null.
 */
using System;

namespace Model.Transactions
{
    [Serializable]
    public class modInstructionStatus
    {
        public string CCLIENTBOID { get; set; }
        public string CSTATUS { get; set; }
        public string CENTEREDBY { get; set; }
        public string CBRANCHCODE { get; set; }
        public string CREGIONCODE { get; set; }
        public DateTime DFROMDATE { get; set; }
        public DateTime DTODATE { get; set; }
    }
}
