using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllCMPoolTransferInstruction : bllBase
    {
        public bllCMPoolTransferInstruction(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getSerialNoDetail(modCMPoolTransferInstruction vmodCMPoolTransferInstructionD, out string vStatus)
        {
            throw new NotImplementedException();
        }

        public string SaveCMPoolTransferInstruction(modCMPoolTransferInstruction vmodCMPoolTransferInstructionD)
        {
            throw new NotImplementedException();
        }

        public modZipClass getCMPoolInstDetailBPId(string vCPBPId, string vCMString)
        {
            throw new NotImplementedException();
        }
    }
}
