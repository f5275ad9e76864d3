using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllInstructionsScan : bllBase
    {
        public bllInstructionsScan(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetInstrutionsDetails(InstructionsScanParam vInstructionsScanParam)
        {
            throw new NotImplementedException();
        }

        public modZipClass SetInstrutionsDetails(InstructionsScanParam vInstructionsScanParam)
        {
            throw new NotImplementedException();
        }
    }
}
