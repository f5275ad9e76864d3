/*
 * Serializable record of CAMCCODE, CAMCDESCRIPTION and CFREQUENCY strings and a nullable NAMOUNT.
 */
using System;

namespace Model.Masters
{
    [Serializable]
    public class modAMCChargeMaster
    {
        public string CAMCCODE { get; set; }
        public string CAMCDESCRIPTION { get; set; }
        public string CFREQUENCY { get; set; }
        public double? NAMOUNT { get; set; }
    }
}
