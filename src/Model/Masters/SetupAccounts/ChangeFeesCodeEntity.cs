/*
 * Serializable request of CFROMFEESCODE, CTOFEESCODE and CBRANCHCODE strings.
 */
using System;

namespace Model.Masters.SetupAccounts
{
    [Serializable]
    public class ChangeFeesCodeEntity
    {
        public string CFROMFEESCODE { get; set; }
        public string CTOFEESCODE { get; set; }
        public string CBRANCHCODE { get; set; }
    }
}
