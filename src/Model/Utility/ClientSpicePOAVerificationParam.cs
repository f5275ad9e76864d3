/*
 * A POA identifier with a verified flag held as a string.
 */
using System;

namespace Model.Utility
{
    [Serializable]
    public class ClientSpicePOAVerificationParam
    {
        public string CPOAID { get; set; }
        public string CVERIFIED { get; set; }
    }
}
