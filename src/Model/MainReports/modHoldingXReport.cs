/*
 * Serializable row holding a branch name, CCLIENTBOID, client name, pincode and four address
 * lines, plus an int INDEX.
 */
using System;

namespace Model.MainReports
{
    [Serializable]
    public class modHoldingXReport
    {
        public string CBRANCHNAME { get; set; }
        public string CCLIENTADDRESS1 { get; set; }
        public string CCLIENTADDRESS2 { get; set; }
        public string CCLIENTADDRESS3 { get; set; }
        public string CCLIENTADDRESS4 { get; set; }
        public string CCLIENTBOID { get; set; }
        public string CCLIENTNAME { get; set; }
        public string CCLIENTPINCODE { get; set; }
        /// <summary>
        /// A plain int, 0 unless set; nothing in this class assigns it.
        /// </summary>
        public int INDEX { get; set; }
    }
}
