/*
 * Serializable row of CISINCODE, CISINNAME and CTYPE strings, with a nullable DFROMDATE.
 */
using System;

namespace Model.Masters.ViewDetails
{
    [Serializable]
    public class modBannedPoorDetails
    {
        public string CISINCODE { get; set; }
        public string CISINNAME { get; set; }
        public string CTYPE { get; set; }
        public DateTime? DFROMDATE { get; set; }
    }
}
