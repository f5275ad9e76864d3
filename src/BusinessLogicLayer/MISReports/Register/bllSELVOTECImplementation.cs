/*
 * For a period, counts four kinds of activity drawn from four tables, giving one row per kind.
 */
using System;
using Model.MISReports.Register;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports.Register
{
    public class bllSELVOTECImplementation : bllBase
    {
        public bllSELVOTECImplementation(modUsers vUser)
            : base(vUser)
        {
        }

        /// <summary>
        /// The UNION ALL gives every source row a common DDATE column, so Report can apply one date
        /// filter to all four tables. Column names come from the first SELECT. UNION ALL keeps
        /// duplicate rows, so each record is counted.
        /// </summary>
        public modZipClass getSELVOTECImplementation(modSELVOTECImplementationParam vmodSELVOTECImplementationParam)
        {
            // Accounts opened, instructions entered, bills made and messages sent in the period.
            return Report("SELECT 'Accounts opened' AS CITEM, CCLIENTBOID, DOPENINGDATE AS DDATE FROM ClientMaster UNION ALL SELECT 'Instructions entered', CCLIENTBOID, DENTRYDATE FROM Instruction "
                + "UNION ALL SELECT 'Bills', CCLIENTBOID, DBILLDATE FROM Bill UNION ALL SELECT 'Messages sent', CCLIENTBOID, DSENTDATE FROM MessageLog", "DDATE", vmodSELVOTECImplementationParam,
                "SELECT CITEM, COUNT(*) AS NCOUNT FROM ({0}) GROUP BY CITEM ORDER BY CITEM");
        }
    }
}
