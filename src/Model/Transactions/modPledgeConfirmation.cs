using System;

namespace Model.Transactions
{
    [Serializable]
    public class modPledgeConfirmation : modSlipInstructions
    {
        public string Metadata { get; set; }
    }
}
