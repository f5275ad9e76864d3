using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllUnVerifyTransaction : bllBase
    {
        public bllUnVerifyTransaction(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetUnVerifyInstruction(modVerifyInstruction vmodVerifyInstruction)
        {
            throw new NotImplementedException();
        }

        public string UnVInstructionResult(modVerifyInstruction vmodVerifyInstruction)
        {
            throw new NotImplementedException();
        }
    }
}
