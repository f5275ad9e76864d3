/*
 * Carries only a client account identifier.
 */
using System;

namespace Model.Transactions
{
    [Serializable]
    public class modClient
    {
        public string CCLIENTBOID { get; set; }
    }
}
