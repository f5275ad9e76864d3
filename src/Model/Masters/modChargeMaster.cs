/*
 * Pairs a fees code and its description with one charge, giving the charge's type, rate and
 * minimum.
 */
using System;

namespace Model.Masters
{
    [Serializable]
    public class modChargeMaster
    {
        public string CFEESCODE { get; set; }
        public string CFEESDESCRIPTION { get; set; }
        public string CDEFAULT { get; set; }
        public string CCHARGECODE { get; set; }
        public string CCHARGEDESCRIPTION { get; set; }
        public string CCHARGETYPE { get; set; }
        /// <summary>
        /// Rate and minimum are nullable, so a charge can carry neither; when unset they are null,
        /// which differs from zero.
        /// </summary>
        public double? NRATE { get; set; }
        public double? NMINIMUM { get; set; }
    }
}
