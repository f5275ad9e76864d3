using System;
using System.Collections.Generic;
using Model;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllAllVerifyInstruction : bllBase
    {
        public bllAllVerifyInstruction(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getVerifyDetails(List<InstructionType> vInstructionType, string vCurrDPID)
        {
            throw new NotImplementedException();
        }

        public string SaveAllDetails(ListContainer vContainer)
        {
            throw new NotImplementedException();
        }
    }
}
