/*
 * Serializable row of a long NREQUESTNO, which is 0 unless set, with CSTATUS and CREMARKS strings.
 */
using System;

namespace Model.Files
{
    [Serializable]
    public class modClientModRptImpt
    {
        public long NREQUESTNO { get; set; }
        public string CSTATUS { get; set; }
        public string CREMARKS { get; set; }
    }
}
