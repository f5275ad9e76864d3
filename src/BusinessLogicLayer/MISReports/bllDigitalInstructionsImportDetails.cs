/*
 * Counts a period's imported instructions per import number and instruction type, with how many
 * were verified and how many rejected.
 */
using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllDigitalInstructionsImportDetails : bllBase
    {
        public bllDigitalInstructionsImportDetails(modUsers vUser)
            : base(vUser)
        {
        }

        /// <summary>
        /// Only rows with NENTRYMETHOD 1 and a non-null CREFERENCENO pass. GROUP BY 1, 2 refers to
        /// NIMPORTNO and NINSTRUCTIONTYPE, and each SUM of a comparison counts matching rows.
        /// </summary>
        public modZipClass getDigitalInstructionImportDetails(modDigitalInstructionsImportDetails vmodimportInstructions)
        {
            // Imported instructions with the depository's transaction id (authorised online), by import and type.
            return Report(InstructionRows + " WHERE i.NENTRYMETHOD = 1 AND i.CREFERENCENO IS NOT NULL", "DEXECUTIONDATE", vmodimportInstructions,
                "SELECT NIMPORTNO, NINSTRUCTIONTYPE, COUNT(*) AS NINSTRUCTIONS, SUM(CSTATUS = 'Verified') AS NVERIFIED, SUM(CSTATUS = 'Rejected') AS NREJECTED FROM ({0}) GROUP BY 1, 2 ORDER BY 1, 2");
        }
    }
}
