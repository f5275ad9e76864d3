/*
 * Pairs an account code with a file name.
 */
using System;

namespace Model.Transactions
{
    [Serializable]
    public class modAutoReconciliation
    {
        public string CACCOUNTCODE { get; set; }
        public string CFILENAME { get; set; }
    }
}
