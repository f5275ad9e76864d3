/*
 * Counts account openings and closures per branch for a period. The public Events query also feeds
 * the opening-details report.
 */
using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllClientOpenClose : bllBase
    {
        public bllClientOpenClose(modUsers vUser)
            : base(vUser)
        {
        }

        // Accounts opened, and closed by a closure instruction (type 16) past Entered and not rejected, with the date of each.
        public const string Events = "SELECT CCLIENTBOID, CCLIENTNAME, CPAN, CBRANCHCODE, DOPENINGDATE AS DDATE, 'Opened' AS CEVENT FROM ClientMaster UNION ALL "
            + "SELECT c.CCLIENTBOID, c.CCLIENTNAME, c.CPAN, c.CBRANCHCODE, IFNULL(i.DCLOSUREDATE, i.DEXECUTIONDATE), 'Closed' FROM Instruction i JOIN ClientMaster c ON c.CCLIENTBOID = i.CCLIENTBOID "
            + "WHERE i.NINSTRUCTIONTYPE = 16 AND i.CSTATUS NOT IN ('Entered', 'Rejected')";

        public modZipClass getClientOpenClose(ClientOpenCloseParam vModel)
        {
            // SUM(CEVENT = 'Opened') counts rows because a comparison gives 1 or 0. DDATE is the
            // opening date, or for a closure, the closure date or else the execution date.
            return Report(Events, "DDATE", vModel, "SELECT CBRANCHCODE, SUM(CEVENT = 'Opened') AS NOPENED, SUM(CEVENT = 'Closed') AS NCLOSED FROM ({0}) GROUP BY CBRANCHCODE ORDER BY CBRANCHCODE");
        }
    }
}
