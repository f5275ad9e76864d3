/*
 * A serializable branch record tied to a region and a zone by their codes, with an Action that
 * says whether to add, modify or delete it.
 */
using System;

namespace Model.Masters
{
    [Serializable]
    public class modBranch
    {
        public string CBRANCHCODE { get; set; }
        public string CBRANCHNAME { get; set; }
        public string CADDRESS { get; set; }
        public string CEMAILID { get; set; }
        public string CPHONENO { get; set; }
        public string CREGIONCODE { get; set; }
        public string CZONALCODE { get; set; }
        /// <summary>
        /// Left unset, this is Add, because Add is the first and zero value of the enum.
        /// </summary>
        public Settings.Action Action { get; set; }
    }
}
