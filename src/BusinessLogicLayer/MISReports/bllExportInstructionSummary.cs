/*
 * Summarises a period's exported instructions per batch and instruction type, with counts and
 * quantities.
 */
using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllExportInstructionSummary : bllBase
    {
        public bllExportInstructionSummary(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getExportInstructionSummary(DateTime vFromDate, DateTime vToDate)
        {
            // Rows without a batch are dropped before Report. The period arrives as two dates in
            // an anonymous object as DFROMDATE and DTODATE.
            return Report(InstructionRows + " WHERE i.NBATCHNO IS NOT NULL", "DEXECUTIONDATE", new { DFROMDATE = vFromDate, DTODATE = vToDate },
                "SELECT NBATCHNO, NINSTRUCTIONTYPE, COUNT(*) AS NINSTRUCTIONS, SUM(NQUANTITY) AS NQUANTITY FROM ({0}) GROUP BY 1, 2 ORDER BY 1, 2");
        }
    }
}
