/*
 * A required from-to date range and nothing else.
 */
using System;

namespace Model.Transactions
{
    [Serializable]
    public class modDISscanInstructionParam
    {
        public DateTime DFROMDATE { get; set; }
        public DateTime DTODATE { get; set; }
    }
}
