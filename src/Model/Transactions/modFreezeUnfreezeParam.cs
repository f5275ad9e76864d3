/*
 * Filters by an optional InstructionType, a client and a status; a type that is not given stays
 * null.
 */
using System;

namespace Model.Transactions
{
    [Serializable]
    public class modFreezeUnfreezeParam
    {
        public InstructionType? NINSTRUCTIONTYPE { get; set; }
        public string CCLIENTBOID { get; set; }
        public string CSTATUS { get; set; }
    }
}
