/*
 * One holiday of a financial year, numbered by entry code; its date is required and defaults to
 * DateTime.MinValue.
 */
using System;

namespace Model.Masters
{
    [Serializable]
    public class modHolidayMaster
    {
        public long NENTRYCODE { get; set; }
        public string CFINANCIALYEAR { get; set; }
        public DateTime DHOLIDAYDATE { get; set; }
        public string CHOLIDAYDESCRIPTION { get; set; }
    }
}
