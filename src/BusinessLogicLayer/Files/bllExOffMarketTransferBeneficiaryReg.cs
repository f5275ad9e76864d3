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

        public modZipClass getOffMarketTransBeneReg(modOffMarketBenRptParam vmodparam)
        {
            throw new NotImplementedException();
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
