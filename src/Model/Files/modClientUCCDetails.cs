/*
 * Serializable row of four strings linking CCLIENTBOID to CEXCHANGEID, CUCC and CTMID; any of them
 * may be null.
 */
using System;

namespace Model.Files
{
    [Serializable]
    public class modClientUCCDetails
    {
        public string CCLIENTBOID { get; set; }
        public string CEXCHANGEID { get; set; }
        public string CUCC { get; set; }
        public string CTMID { get; set; }
    }
}
