using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllInterDPPOA : bllBase
    {
        public bllInterDPPOA(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getSerialData(modInterDepositoryInstructions vInterDepository, bool vIsedit)
        {
            throw new NotImplementedException();
        }

        public string ConfigInterDPPOA(modInterDepositoryInstructions vInterDepository)
        {
            throw new NotImplementedException();
        }
    }
}
