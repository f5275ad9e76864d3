using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllVerifyInstruction : bllBase
    {
        public bllVerifyInstruction(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetVerifyInstruction(modVerifyInstruction vmodVerifyInstruction, int ventryMethod)
        {
            throw new NotImplementedException();
        }

        public string GetVInstructionResult(modVerifyInstruction vmodVerifyInstruction)
        {
            throw new NotImplementedException();
        }

        public modZipClass GetHoldingDetails(string vClientBOID, string visincode)
        {
            throw new NotImplementedException();
        }
    }
}
