/*
 * A short view of a client: account identifier, name, PAN, branch and family codes, and account
 * status, without the fuller master fields.
 */
using System;

namespace Model.Masters
{
    [Serializable]
    public class modClientInformation
    {
        public string CCLIENTBOID { get; set; }
        public string CCLIENTNAME { get; set; }
        public string CPAN { get; set; }
        public string CBRANCHCODE { get; set; }
        public string CFAMILYCODE { get; set; }
        public string CACCOUNTSTATUS { get; set; }
    }
}
