/*
 * Serializable row pairing CCLIENTBOID with an NAMOUNT that may be null.
 */
using System;

namespace Model.Files
{
    [Serializable]
    public class modAdditionalCharges
    {
        public string CCLIENTBOID { get; set; }
        public double? NAMOUNT { get; set; }
    }
}
