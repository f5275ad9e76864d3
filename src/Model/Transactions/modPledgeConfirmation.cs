using System;

namespace Model.Transactions
{
    [Serializable]
    public class modPledgeConfirmation : modVerifyInstruction
    {
        public string Metadata { get; set; }
    }
}
