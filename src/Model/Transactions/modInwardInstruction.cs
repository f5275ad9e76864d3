/*
 * Records a slip book or slip as received: book and slip numbers, tag, prefix, received date,
 * instruction count, remarks and entering user, with an Action.
 */
using System;

namespace Model.Transactions
{
    [Serializable]
    public class modInwardInstruction
    {
        public long? NBOOKNO { get; set; }
        public long? NSLIPNO { get; set; }
        public string CSLIPBOOKTAG { get; set; }
        public string CPREFIX { get; set; }
        public DateTime? DRECEIVEDDATE { get; set; }
        public int? NINSTRUCTIONS { get; set; }
        public string CREMARKS { get; set; }
        public string CENTEREDBY { get; set; }
        public Settings.Action Action { get; set; }
    }
}
