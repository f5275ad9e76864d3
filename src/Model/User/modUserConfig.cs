/*
 * A user's theme name and an optional page size.
 */
using System;

namespace Model.User
{
    [Serializable]
    public class modUserConfig
    {
        public string CTHEME { get; set; }
        public int? NPAGESIZE { get; set; }
    }
}
