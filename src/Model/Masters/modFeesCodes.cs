/*
 * Carries a single fees code and no other value.
 */
using System;

namespace Model.Masters
{
    [Serializable]
    public class modFeesCodes
    {
        public string CFEESCODE { get; set; }
    }
}
