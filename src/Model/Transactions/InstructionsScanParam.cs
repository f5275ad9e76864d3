/*
 * A list of scanned instruction entries, with one optional execution date alongside the whole
 * list.
 */
using System;
using System.Collections.Generic;

namespace Model.Transactions
{
    [Serializable]
    public class InstructionsScanParam
    {
        public List<modInstructionsScan> INSTRUCTIONLIST { get; set; }
        public DateTime? DEXECUTIONDATE { get; set; }
    }
}
