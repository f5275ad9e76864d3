using System;
using System.Collections.Generic;

namespace Model.Transactions
{
    /// <summary>
    /// The instructions of one slip as an instruction screen enters them: the slip's own values, and its ISIN rows, each taking the slip's values it does not give.
    /// </summary>
    [Serializable]
    public class modSlipInstructions : modInstruction
    {
        public string CSLIPBOOKTAG { get; set; }
        public Model.Settings.Action Action { get; set; }
        public List<modInstruction> Rows { get; set; }
    }
}
