/*
 * A slip of instructions plus a metadata string and a list of instruction ids.
 */
using System;
using System.Collections.Generic;

namespace Model.Transactions
{
    [Serializable]
    public class modPledgeConfirmation : modSlipInstructions
    {
        public string Metadata { get; set; }
        public List<long> INSTRUCTIONIDS { get; set; }
    }
}
