/*
 * A user account to add, modify or delete: login, password, name, branch, and a signature flag
 * held as a string.
 */
using System;

namespace Model.User
{
    [Serializable]
    public class modCreateUser
    {
        public string CLOGINNAME { get; set; }
        public string CPASSWORD { get; set; }
        public string CUSERNAME { get; set; }
        public string CBRANCHCODE { get; set; }
        public string CSHOWSIGNATURE { get; set; }
        public Settings.Action Action { get; set; }
    }
}
