/*
 * Serializable holder of one nullable year, left null when unset.
 */
using System;

namespace Model.Utility
{
    [Serializable]
    public class modCASMonthComboParam
    {
        public int? NYEAR { get; set; }
    }
}
