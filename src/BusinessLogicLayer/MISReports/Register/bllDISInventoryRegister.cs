/*
 * Summarises DIS slips by slip-book tag, format and status.
 */
using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports.Register
{
    public class bllDISInventoryRegister : bllBase
    {
        public bllDISInventoryRegister(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getDISinventoryReg()
        {
            // A slip with no account counts as 'In stock' whatever its CSTATUS. GROUP BY 1, 2, 3
            // refers to the first three selected columns.
            return ZipQuery("SELECT CSLIPBOOKTAG, CDISFORMAT, CASE WHEN CCLIENTBOID IS NULL THEN 'In stock' ELSE CSTATUS END AS CSTATUS, COUNT(DISTINCT NBOOKNO) AS NBOOKS, COUNT(*) AS NSLIPS FROM SlipDetail GROUP BY 1, 2, 3 ORDER BY 1, 2, 3");
        }
    }
}
