/*
 * Mail server settings: host, port, user, password, sender and SSL flag; port and SSL are
 * nullable, so either can be left unset.
 */
using System;

namespace Model.User
{
    [Serializable]
    public class modSMTPSettings
    {
        public string CSMTPHOST { get; set; }
        public int? NSMTPPORT { get; set; }
        public string CSMTPUSERNAME { get; set; }
        public string CSMTPPASSWORD { get; set; }
        public string CSMTPFROM { get; set; }
        public bool? BENABLESSL { get; set; }
    }
}
