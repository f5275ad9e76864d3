using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllCommonInstruction : bllBase
    {
        public bllCommonInstruction(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getCommonSerialNoDetail(modCommonInstructionParam vCommInst, out string vCorrespondingBpId, out string vStatus)
        {
            throw new NotImplementedException();
        }
    }
}
