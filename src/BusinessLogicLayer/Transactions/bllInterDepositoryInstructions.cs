using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllInterDepositoryInstructions : bllBase
    {
        public bllInterDepositoryInstructions(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getSerialNoList(modInterDepositoryInstructions vListInterDeposit, bool vIsedit, out string vStatus)
        {
            throw new NotImplementedException();
        }

        public modZipClass getSerailDetailEdit(modInterDepositoryInstructions vListInterDeposit, bool vIsedit, out string vStatus)
        {
            throw new NotImplementedException();
        }

        public string InterDepository(modInterDepositoryInstructions vmodInterDepositoryInstructionsD)
        {
            throw new NotImplementedException();
        }

        public string getSettlement(string vmarketcode, DateTime vexecutiondate)
        {
            throw new NotImplementedException();
        }

        public modZipClass getMarketType(modUsers vCurrentUser)
        {
            throw new NotImplementedException();
        }

        public modZipClass getInstructionMode()
        {
            throw new NotImplementedException();
        }
    }
}
