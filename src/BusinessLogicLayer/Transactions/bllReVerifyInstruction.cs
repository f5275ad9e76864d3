using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllReVerifyInstruction : bllBase
    {
        public bllReVerifyInstruction(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetReVerifyInstruction(modVerifyInstruction vmodVerifyInstruction)
        {
            throw new NotImplementedException();
        }

        public string GetReInstructionResult(modVerifyInstruction vmodVerifyInstruction)
        {
            throw new NotImplementedException();
        }
    }
}
