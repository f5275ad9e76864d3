/*
 * One login name with the list of branch codes given to it.
 */
using System;
using System.Collections.Generic;

namespace Model.User
{
    [Serializable]
    public class modUserBranchSecurity
    {
        public string CLOGINNAME { get; set; }
        public List<string> BRANCHCODES { get; set; }
    }
}
