/*
 * Serializable record of CPOAID, CPOANAME, CPOATYPE, CPAN and CSIGNATORYNAME, a nullable
 * DVALIDFROM to DVALIDTO span and a PSIGNATURE byte array.
 */
using System;

namespace Model.Masters.ViewDetails
{
    [Serializable]
    public class modPOAMasterCorporate
    {
        public string CPOAID { get; set; }
        public string CPOANAME { get; set; }
        public string CPOATYPE { get; set; }
        public string CPAN { get; set; }
        public DateTime? DVALIDFROM { get; set; }
        public DateTime? DVALIDTO { get; set; }
        public string CSIGNATORYNAME { get; set; }
        public byte[] PSIGNATURE { get; set; }
    }
}
