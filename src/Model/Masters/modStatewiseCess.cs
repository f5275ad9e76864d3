/*
 * A state's cess percent from a given date, with an Action; neither value is nullable.
 */
using System;

namespace Model.Masters
{
    [Serializable]
    public class modStatewiseCess
    {
        public string CSTATECODE { get; set; }
        public DateTime DFROMDATE { get; set; }
        public double NCESSPERCENT { get; set; }
        public Settings.Action Action { get; set; }
    }
}
