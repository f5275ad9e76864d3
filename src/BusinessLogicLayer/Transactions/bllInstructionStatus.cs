using System;
using Model;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllInstructionStatus : bllBase
    {
        public bllInstructionStatus(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getInstructionStatus(modInstructionStatus vmodInstructionStatus, InstructionType vInstructionType)
        {
            throw new NotImplementedException();
        }

        public modZipClass getBranchandRegion(Package vPackage)
        {
            throw new NotImplementedException();
        }

        public modZipClass getMakerDetails()
        {
            throw new NotImplementedException();
        }
    }
}
