/*
 * Serializable holder of a client BOID, a POA id and a verified flag string.
 */
using System;

namespace Model.Utility
{
    [Serializable]
    public class modClientSpicePOAVerification
    {
        public string CCLIENTBOID { get; set; }
        public string CPOAID { get; set; }
        public string CVERIFIED { get; set; }
    }
}
