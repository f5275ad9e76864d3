/*
 * The remissier record with an Action added for add, modify or delete.
 */
using System;

namespace Model.Masters
{
    [Serializable]
    public class modRemissierMaster : modRemissier
    {
        public Settings.Action Action { get; set; }
    }
}
