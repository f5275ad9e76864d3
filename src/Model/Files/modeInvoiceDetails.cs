/*
 * Serializable row of CBILLNO, CIRN and CACKNO strings with a nullable DACKDATE.
 */
using System;

namespace Model.Files
{
    [Serializable]
    public class modeInvoiceDetails
    {
        public string CBILLNO { get; set; }
        public string CIRN { get; set; }
        public string CACKNO { get; set; }
        public DateTime? DACKDATE { get; set; }
    }
}
