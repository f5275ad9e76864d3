/*
 * Reports what each account still holds pledged for margin, and reads one account's master row.
 * Each verified pledge that carries a CCMBPID is reduced by the quantity of every verified
 * instruction whose NREFINSTRUCTIONID points to it, whatever that instruction's type. The results
 * are then summed per account, clearing member id and ISIN.
 */
using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllMarginPledgeHolding : bllBase
    {
        public bllMarginPledgeHolding(modUsers vUser)
            : base(vUser)
        {
        }

        /// <summary>
        /// Example: a pledge of 100 with verified references of 30 and 70 nets to 0. If the group
        /// has no other pledge, HAVING NPLEDGED &gt; 0 drops it.
        /// </summary>
        public modZipClass getMarginPledgeHoldingDetails(modMarginHoldingParam vparam)
        {
            // Verified margin pledges less the verified unpledges and invocations of them.
            return Report(InstructionRows + " WHERE i.NINSTRUCTIONTYPE = " + (int)Model.InstructionType.Pledge + " AND i.CCMBPID IS NOT NULL AND i.CSTATUS = 'Verified'", "DEXECUTIONDATE", vparam,
                "SELECT CCLIENTBOID, CCLIENTNAME, CCMBPID, CISINCODE, CISINNAME, SUM(NQUANTITY - IFNULL((SELECT SUM(u.NQUANTITY) FROM Instruction u WHERE u.NREFINSTRUCTIONID = r.NINSTRUCTIONID AND u.CSTATUS = 'Verified'), 0)) AS NPLEDGED "
                + "FROM ({0}) r GROUP BY CCLIENTBOID, CCMBPID, CISINCODE HAVING NPLEDGED > 0 ORDER BY CCLIENTBOID, CISINCODE");
        }

        public modZipClass getClientDetails(string vparam)
        {
            ClientStatus(vparam);
            return ZipQuery("SELECT CCLIENTBOID, CCLIENTNAME, CPAN, CBRANCHCODE, CEMAILID, CMOBILENO, CACCOUNTSTATUS FROM ClientMaster WHERE CCLIENTBOID = ?", vparam);
        }
    }
}
