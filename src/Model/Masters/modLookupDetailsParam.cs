/*
 * One code and description under a lookup type, with an Action; the type is a string, not the
 * Lookuptype enum.
 */
using System;

namespace Model.Masters
{
    [Serializable]
    public class modLookupDetailsParam
    {
        public string CLOOKUPTYPE { get; set; }
        public string CCODE { get; set; }
        public string CDESCRIPTION { get; set; }
        public Settings.Action Action { get; set; }
    }
}
