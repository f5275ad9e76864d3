/*
 * Identifies a slip by its prefix and an optional slip number.
 */
using System;

namespace Model.Transactions
{
    [Serializable]
    public class modCommonInstructionParam
    {
        public long? NSLIPNO { get; set; }
        public string CPREFIX { get; set; }
    }
}
