/*
 * Reports instructions whose NENTRYMETHOD is 1, with DENTRYDATE as the date column handed to
 * Report.
 */
using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllImportedInstructionsDetails : bllBase
    {
        public bllImportedInstructionsDetails(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getImportedInstructionsDetails(modImportedInstructionsDetails vmodimportInstructions)
        {
            // Sorting on NIMPORTNO first keeps each import's rows together, in instruction id
            // order within it.
            return Report(InstructionRows + " WHERE i.NENTRYMETHOD = 1", "DENTRYDATE", vmodimportInstructions, "{0} ORDER BY NIMPORTNO, NINSTRUCTIONID");
        }
    }
}
