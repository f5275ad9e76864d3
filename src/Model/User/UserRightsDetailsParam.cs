/*
 * Selects a user's rights by login name.
 */
using System;

namespace Model.User
{
    [Serializable]
    public class UserRightsDetailsParam
    {
        public string CLOGINNAME { get; set; }
    }
}
