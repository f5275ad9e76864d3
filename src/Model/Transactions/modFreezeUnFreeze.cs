using System;

namespace Model.Transactions
{
    [Serializable]
    public class modFreezeUnFreeze
    {
        public long? NINSTRUCTIONID { get; set; }
        public InstructionType? NINSTRUCTIONTYPE { get; set; }
        public string CCLIENTBOID { get; set; }
        public string CISINCODE { get; set; }
        public double? NQUANTITY { get; set; }
        public DateTime? DEXECUTIONDATE { get; set; }
        public string CREASONCODE { get; set; }
        public long? NREFINSTRUCTIONID { get; set; }
        public Settings.Action Action { get; set; }
    }
}
