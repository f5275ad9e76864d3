using System;

namespace Model.Transactions
{
    [Serializable]
    public class modPledgeConfirmation
    {
        public string Metadata { get; set; }
    }
}
