/*
 * Serializable holder of a user name, email id and mobile number.
 */
using System;

namespace Model.Utility
{
    [Serializable]
    public class modProfileSetup
    {
        public string CUSERNAME { get; set; }
        public string CEMAILID { get; set; }
        public string CMOBILENO { get; set; }
    }
}
