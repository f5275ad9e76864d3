/*
 * One login over a required from-to date range.
 */
using System;

namespace Model.User
{
    [Serializable]
    public class modUserRightChanges
    {
        public string CLOGINNAME { get; set; }
        public DateTime DFROMDATE { get; set; }
        public DateTime DTODATE { get; set; }
    }
}
