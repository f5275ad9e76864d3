/*
 * A state's stamp duty rate from a given date, with the Action to apply; a null maximum means no
 * maximum is set.
 */
using System;

namespace Model.Masters
{
    [Serializable]
    public class modStampDutyCharges
    {
        public string CSTATECODE { get; set; }
        public DateTime DFROMDATE { get; set; }
        public double NRATE { get; set; }
        public double? NMAXIMUM { get; set; }
        public Settings.Action Action { get; set; }
    }
}
