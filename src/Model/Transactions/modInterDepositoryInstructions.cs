using System;
using System.Collections.Generic;

namespace Model.Transactions
{
    [Serializable]
    public class modInterDepositoryInstructions
    {
        public long? NSLIPNO { get; set; }
        public string CPREFIX { get; set; }
        public Settings.Action Action { get; set; }
        public List<modInstruction> Rows { get; set; }
    }
}
