/*
 * Serializable row of four strings: CBPID, CBPNAME, CBPROLE and CCMID.
 */
using System;

namespace Model.Masters.ViewDetails
{
    [Serializable]
    public class modBp
    {
        public string CBPID { get; set; }
        public string CBPNAME { get; set; }
        public string CBPROLE { get; set; }
        public string CCMID { get; set; }
    }
}
