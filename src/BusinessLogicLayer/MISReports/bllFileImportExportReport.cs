/*
 * Counts a period's instructions per file they arrived in or left in, grouped by direction, file
 * number and type, with the number verified.
 */
using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllFileImportExportReport : bllBase
    {
        public bllFileImportExportReport(modUsers vUser)
            : base(vUser)
        {
        }

        /// <summary>
        /// InstructionRows is read twice, so an instruction that was both imported and exported is
        /// counted once under each direction. GROUP BY 1, 2, 3 refers to CDIRECTION, NFILENO and
        /// NINSTRUCTIONTYPE, and DENTRYDATE is the date column.
        /// </summary>
        public modZipClass getFileImportExportReportDetails(modFileImportExportReport vmodParam)
        {
            // Instructions by the file they came in (Import, NIMPORTNO) or went out in (Export, NBATCHNO).
            return Report("SELECT 'Import' AS CDIRECTION, NIMPORTNO AS NFILENO, * FROM (" + InstructionRows + ") WHERE NIMPORTNO IS NOT NULL UNION ALL "
                + "SELECT 'Export', NBATCHNO, * FROM (" + InstructionRows + ") WHERE NBATCHNO IS NOT NULL", "DENTRYDATE", vmodParam,
                "SELECT CDIRECTION, NFILENO, NINSTRUCTIONTYPE, COUNT(*) AS NINSTRUCTIONS, SUM(CSTATUS = 'Verified') AS NVERIFIED FROM ({0}) GROUP BY 1, 2, 3 ORDER BY 1, 2, 3");
        }
    }
}
