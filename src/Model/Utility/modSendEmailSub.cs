/*
 * Serializable holder of a file type number and a subject line.
 */
using System;

namespace Model.Utility
{
    [Serializable]
    public class modSendEmailSub
    {
        public int NFILETYPE { get; set; }
        public string CSUBJECT { get; set; }
    }
}
