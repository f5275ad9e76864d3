/*
 * Serializable mail request: CTO and CCC recipients, CSUBJECT, CMESSAGE, an attachment string,
 * CHOST with NPORT, and SENDMAILASYNC.
 */
using System;

namespace Model.Helper
{
    [Serializable]
    public class modEmailSender
    {
        public string CATTACHEMENT { get; set; }
        public string CCC { get; set; }
        public string CHOST { get; set; }
        public string CMESSAGE { get; set; }
        public string CSUBJECT { get; set; }
        public string CTO { get; set; }
        /// <summary>
        /// A plain int, so it reads 0 when not set.
        /// </summary>
        public int NPORT { get; set; }
        public bool SENDMAILASYNC { get; set; }
    }
}
