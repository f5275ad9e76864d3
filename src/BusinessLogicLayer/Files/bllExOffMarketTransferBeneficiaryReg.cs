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
            throw new NotImplementedException();
        }

        public string getExOffMarketTransferBeneficiaryReg()
        {
            throw new NotImplementedException();
        }
    }
}
