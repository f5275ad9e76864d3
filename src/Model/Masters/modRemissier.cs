/*
 * A remissier's code, name, branch, scheme, PAN and e-mail; modRemissierMaster adds an Action, and
 * the scheme code matches modRemissierSchemeDetail.
 */
using System;

namespace Model.Masters
{
    [Serializable]
    public class modRemissier
    {
        public string CREMISSIERCODE { get; set; }
        public string CREMISSIERNAME { get; set; }
        public string CBRANCHCODE { get; set; }
        public string CSCHEMECODE { get; set; }
        public string CPAN { get; set; }
        public string CEMAILID { get; set; }
    }
}
