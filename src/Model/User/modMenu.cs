/*
 * One login's add, edit, delete and view settings for one menu code, each held as a string.
 */
using System;

namespace Model.User
{
    [Serializable]
    public class modMenu
    {
        public string CLOGINNAME { get; set; }
        public string CMENUCODE { get; set; }
        public string CADD { get; set; }
        public string CEDIT { get; set; }
        public string CDELETE { get; set; }
        public string CVIEW { get; set; }
    }
}
