/*
 * Serializable holder of a client BOID, email id and message text.
 */
using System;

namespace Model.Utility
{
    [Serializable]
    public class modSendEmail
    {
        public string CCLIENTBOID { get; set; }
        public string CEMAILID { get; set; }
        public string CMESSAGE { get; set; }
    }
}
