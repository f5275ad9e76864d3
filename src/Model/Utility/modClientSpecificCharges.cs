/*
 * Serializable holder of a client BOID, fees code, charge code and a nullable rate.
 */
using System;

namespace Model.Utility
{
    [Serializable]
    public class modClientSpecificCharges
    {
        public string CCLIENTBOID { get; set; }
        public string CFEESCODE { get; set; }
        public string CCHARGECODE { get; set; }
        public double? NRATE { get; set; }
    }
}
