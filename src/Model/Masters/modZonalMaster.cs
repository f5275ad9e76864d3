/*
 * A zone's code and name with an Action; branches point at zones by this code.
 */
using System;

namespace Model.Masters
{
    [Serializable]
    public class modZonalMaster
    {
        public string CZONALCODE { get; set; }
        public string CZONALNAME { get; set; }
        public Settings.Action Action { get; set; }
    }
}
