/*
 * A slip's scanned image as bytes, tied to a client, a prefix and an optional slip number.
 */
using System;

namespace Model.Transactions
{
    [Serializable]
    public class modDISscanInstruction
    {
        public string CCLIENTBOID { get; set; }
        public string CPREFIX { get; set; }
        public long? NSLIPNO { get; set; }
        public byte[] PSCAN { get; set; }
    }
}
