using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllRejectInstruction : bllBase
    {
        public bllRejectInstruction(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetRejectInstruction(modVerifyInstruction vmodVerifyInstruction, int ventryMethod)
        {
            throw new NotImplementedException();
        }

        public string GetRejInstructionResult(modVerifyInstruction vmodVerifyInstruction)
        {
            throw new NotImplementedException();
        }
    }
}
