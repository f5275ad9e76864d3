/*
 * For each instruction type, counts a period's instructions that were exported in a batch and
 * those still waiting.
 */
using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllAutoExportStatus : bllBase
    {
        public bllAutoExportStatus(modUsers vUser)
            : base(vUser)
        {
        }

        /// <summary>
        /// In SQLite a comparison yields 1 or 0, so SUM(NBATCHNO IS NOT NULL) counts the exported
        /// rows. The dates go to Report in an anonymous object as DFROMDATE and DTODATE.
        /// </summary>
        public modZipClass getAutoExportStatus(DateTime vFromDate, DateTime vToDate)
        {
            // The period's instructions past verification by type: exported in a batch or waiting.
            return Report(InstructionRows + " WHERE i.CSTATUS NOT IN ('Entered', 'Rejected')", "DEXECUTIONDATE", new { DFROMDATE = vFromDate, DTODATE = vToDate },
                "SELECT NINSTRUCTIONTYPE, SUM(NBATCHNO IS NOT NULL) AS NEXPORTED, SUM(NBATCHNO IS NULL) AS NPENDING FROM ({0}) GROUP BY 1 ORDER BY 1");
        }
    }
}
