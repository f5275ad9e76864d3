using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllPoolToPoolInstruction : bllBase
    {
        public bllPoolToPoolInstruction(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getSerialNoDetail(modPoolToPoolInstruction vmodPoolToPoolInstructionD)
        {
            throw new NotImplementedException();
        }

        public string SavePoolToPoolInstruction(modPoolToPoolInstruction vmodPoolToPoolInstructionD)
        {
            throw new NotImplementedException();
        }
    }
}
