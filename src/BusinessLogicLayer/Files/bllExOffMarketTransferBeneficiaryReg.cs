using System;
using Model.MISReports.Register;
using Model.Settings;
using Model.User;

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
            // Off-market transfers of the period by the counter account that received them.
            return Report(InstructionRows + " WHERE i.CSTATUS <> 'Rejected' AND i.NINSTRUCTIONTYPE = " + (int)Model.InstructionType.OffMarket, "DEXECUTIONDATE", vmodparam,
                "SELECT CCOUNTERBOID, COUNT(DISTINCT CCLIENTBOID) AS NCLIENTS, COUNT(*) AS NINSTRUCTIONS, SUM(NQUANTITY) AS NQUANTITY, SUM(NVALUE) AS NVALUE FROM ({0}) GROUP BY CCOUNTERBOID ORDER BY NINSTRUCTIONS DESC, CCOUNTERBOID");
        }

        public string getExOffMarketTransferBeneficiaryReg()
        {
            throw new NotImplementedException();
        }
    }
}
