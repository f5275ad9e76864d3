/*
 * Same shape as modAdditionalCharges: CCLIENTBOID plus a nullable NAMOUNT.
 */
using System;

namespace Model.Files
{
    [Serializable]
    public class modCASChargeImport
    {
        public string CCLIENTBOID { get; set; }
        public double? NAMOUNT { get; set; }
    }
}
