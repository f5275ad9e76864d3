using System;

namespace Model.Masters.Slipbook
{
    [Serializable]
    public class modAssignSlip
    {
        public string CCLIENTBOID { get; set; }
        public long NBOOKNO { get; set; }
        public DateTime DASSIGNDATE { get; set; }
    }
}
