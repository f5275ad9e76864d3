/*
 * Leaves out rejected instructions and gives each flagged account its instruction count and total
 * value. A null NANNUALINCOME counts as 0, so any positive total flags that account.
 */
using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllPMLAReport : bllBase
    {
        public bllPMLAReport(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getPMLAReport(modPMLAIncomeValueTranParam vVmodPMLAIncomeValueTrans)
        {
            // Accounts whose instructions of the period are worth more than their yearly income.
            return Report(InstructionRows + " WHERE i.CSTATUS <> 'Rejected'", "DEXECUTIONDATE", vVmodPMLAIncomeValueTrans, "SELECT r.CCLIENTBOID, r.CCLIENTNAME, c.NANNUALINCOME, COUNT(*) AS NINSTRUCTIONS, "
                + "SUM(r.NVALUE) AS NVALUE FROM ({0}) r JOIN ClientMaster c ON c.CCLIENTBOID = r.CCLIENTBOID GROUP BY r.CCLIENTBOID HAVING SUM(r.NVALUE) > IFNULL(c.NANNUALINCOME, 0) ORDER BY r.CCLIENTBOID");
        }
    }
}
