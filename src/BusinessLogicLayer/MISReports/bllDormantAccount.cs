using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllDormantAccount : bllBase
    {
        public bllDormantAccount(modUsers vUser)
            : base(vUser)
        {
        }

        /// <summary>
        /// Active accounts with no instruction in a period nor opened in it, their last instruction and the number of ISINs they hold.
        /// Its values: the day after the period, then its first day.
        /// </summary>
        public const string Dormant = "SELECT * FROM (SELECT c.CCLIENTBOID, c.CCLIENTNAME, c.CBRANCHCODE, c.DOPENINGDATE, (SELECT MAX(DEXECUTIONDATE) FROM Instruction WHERE CCLIENTBOID = c.CCLIENTBOID AND DEXECUTIONDATE < ?) AS DLASTDATE, "
            + "(SELECT COUNT(*) FROM Holding WHERE CCLIENTBOID = c.CCLIENTBOID AND (NFREEBALANCE > 0 OR NPLEDGEBALANCE > 0 OR NLOCKINBALANCE > 0)) AS NISINS FROM ClientMaster c WHERE c.CACCOUNTSTATUS = 'Active') "
            + "WHERE MAX(IFNULL(DLASTDATE, ''), IFNULL(DOPENINGDATE, '')) < ?";

        public modZipClass getDormantAccount(DormantAccountParam vModel)
        {
            return Report(Dormant, null, vModel, "SELECT CBRANCHCODE, COUNT(*) AS NACCOUNTS, SUM(NISINS > 0) AS NHOLDING FROM ({0}) GROUP BY CBRANCHCODE ORDER BY CBRANCHCODE",
                vModel.DTODATE.Date.AddDays(1), vModel.DFROMDATE.Date);
        }
    }
}
