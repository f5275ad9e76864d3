/*
 * One fees code's share percent within a scheme, with a default flag; a share that is not given is
 * null.
 */
using System;

namespace Model.Masters
{
    [Serializable]
    public class modRemissierSchemeDetail
    {
        public string CSCHEMECODE { get; set; }
        public string CFEESCODE { get; set; }
        public double? NSHAREPERCENT { get; set; }
        public string CDEFAULT { get; set; }
    }
}
