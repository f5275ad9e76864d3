/*
 * Serializable holder of one long NBATCHNO, 0 unless set, without report filters.
 */
using System;

namespace Model.MISReports
{
    [Serializable]
    public class modGeneratePledgeInstructionsOutFile
    {
        public long NBATCHNO { get; set; }
    }
}
