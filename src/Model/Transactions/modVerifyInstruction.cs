/*
 * A list of instruction ids with a type, a client, an optional execution date and a rejection
 * code.
 */
using System;
using System.Collections.Generic;

namespace Model.Transactions
{
    [Serializable]
    public class modVerifyInstruction
    {
        /// <summary>
        /// A plain int, not the InstructionType that modInstruction uses.
        /// </summary>
        public int? NINSTRUCTIONTYPE { get; set; }
        public string CCLIENTBOID { get; set; }
        public DateTime? DEXECUTIONDATE { get; set; }
        public List<long> INSTRUCTIONIDS { get; set; }
        public string CREJECTIONCODE { get; set; }
    }
}
