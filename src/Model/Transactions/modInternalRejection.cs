/*
 * Marks a slip, found by optional number, book tag and prefix, with a rejection code.
 */
using System;

namespace Model.Transactions
{
    [Serializable]
    public class modInternalRejection
    {
        public long? NSLIPNO { get; set; }
        public string CSLIPBOOKTAG { get; set; }
        public string CPREFIX { get; set; }
        public string CREJECTIONCODE { get; set; }
    }
}
