/*
 * An instruction that also holds a slip book tag, a list of further instructions and an Action.
 */
using System;
using System.Collections.Generic;

namespace Model.Transactions
{
    [Serializable]
    public class modPOAInstructionParam : modInstruction
    {
        public string CSLIPBOOKTAG { get; set; }
        public List<modInstruction> INSTRUCTIONS { get; set; }
        public Settings.Action Action { get; set; }
    }
}
