/*
 * Serializable row of CCLIENTBOID with a non-nullable DVALUATIONDATE and NHOLDINGVALUE, which
 * default to DateTime.MinValue and 0.
 */
using System;

namespace Model.Masters
{
    [Serializable]
    public class modBSDAMaster
    {
        public string CCLIENTBOID { get; set; }
        public DateTime DVALUATIONDATE { get; set; }
        public double NHOLDINGVALUE { get; set; }
    }
}
