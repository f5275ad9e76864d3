/*
 * Summarises off-market transfers by the account on the receiving side. The report groups
 * non-rejected transfers of the period per counter BOID. The export groups verified or executed
 * transfers per account and counter DP and BOID, with the last execution date.
 */
using System;
using Model.MISReports.Register;
using Model.Settings;
using Model.User;
using Model;

namespace BusinessLogicLayer.Files
{
    public class bllExOffMarketTransferBeneficiaryReg : bllBase
    {
        public bllExOffMarketTransferBeneficiaryReg(modUsers vUser)
            : base(vUser)
        {
        }

        /// <summary>
        /// The {0} slot wraps the filtered instructions as a subquery, so the totals cover only the
        /// chosen period. For example, three transfers from two accounts to one counter BOID give
        /// NCLIENTS 2 and NINSTRUCTIONS 3.
        /// </summary>
        public modZipClass getOffMarketTransBeneReg(modOffMarketBenRptParam vmodparam)
        {
            // Off-market transfers of the period by the counter account that received them.
            return Report(InstructionRows + " WHERE i.CSTATUS <> 'Rejected' AND i.NINSTRUCTIONTYPE = " + (int)Model.InstructionType.OffMarket, "DEXECUTIONDATE", vmodparam,
                "SELECT CCOUNTERBOID, COUNT(DISTINCT CCLIENTBOID) AS NCLIENTS, COUNT(*) AS NINSTRUCTIONS, SUM(NQUANTITY) AS NQUANTITY, SUM(NVALUE) AS NVALUE FROM ({0}) GROUP BY CCOUNTERBOID ORDER BY NINSTRUCTIONS DESC, CCOUNTERBOID");
        }

        public string getExOffMarketTransferBeneficiaryReg()
        {
            // The counter accounts that each account's off-market transfers delivered to.
            return ExportRows("OffMarketBeneficiary", GetDataTable("SELECT i.CCLIENTBOID, c.CCLIENTNAME, i.CCOUNTERDPID, i.CCOUNTERBOID, COUNT(*) AS NTRANSFERS, SUM(i.NQUANTITY) AS NQUANTITY, MAX(i.DEXECUTIONDATE) AS DLASTDATE "
                + "FROM Instruction i JOIN ClientMaster c ON c.CCLIENTBOID = i.CCLIENTBOID WHERE i.NINSTRUCTIONTYPE = ? AND i.CSTATUS IN ('Verified', 'Executed') GROUP BY i.CCLIENTBOID, i.CCOUNTERDPID, i.CCOUNTERBOID",
                (int)InstructionType.OffMarket), false);
        }
    }
}
