/*
 * Serializable record of CISINCODE, CISINNAME, CSECURITYTYPE, CISSUERNAME, CRTACODE and CSTATUS
 * strings, with nullable NFACEVALUE, NRATE and DRATEDATE; modCDSLISINMaster inherits it unchanged.
 */
using System;

namespace Model.Masters.ViewDetails
{
    [Serializable]
    public class modISINMaster
    {
        public string CISINCODE { get; set; }
        public string CISINNAME { get; set; }
        public string CSECURITYTYPE { get; set; }
        public string CISSUERNAME { get; set; }
        public double? NFACEVALUE { get; set; }
        public double? NRATE { get; set; }
        public DateTime? DRATEDATE { get; set; }
        public string CRTACODE { get; set; }
        public string CSTATUS { get; set; }
    }
}
