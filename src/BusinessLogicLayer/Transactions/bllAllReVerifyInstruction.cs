using System;
using System.Collections.Generic;
using Model;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllAllReVerifyInstruction : bllBase
    {
        public bllAllReVerifyInstruction(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getReVerifyDetails(List<InstructionType> vInstructionType, string vCurrDPID)
        {
            throw new NotImplementedException();
        }

        public string SaveReVerifyAllDetails(ListContainer vContainer)
        {
            throw new NotImplementedException();
        }
    }
}
