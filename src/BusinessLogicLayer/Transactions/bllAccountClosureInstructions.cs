using System;
using System.Collections.Generic;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllAccountClosureInstructions : bllBase
    {
        public bllAccountClosureInstructions(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getTransferReasonDetails()
        {
            throw new NotImplementedException();
        }

        public string SetProcedure(modAccountClosureInstructions vmodAccountClosureInstructions)
        {
            throw new NotImplementedException();
        }

        public modZipClass EditAccDetails(modAccountClosureInstructions vmodAccountClosureInstructions)
        {
            throw new NotImplementedException();
        }

        public modZipClass getFinance(modAccountClosureInstructions vmodAccountClosureInstructions)
        {
            throw new NotImplementedException();
        }

        public modZipClass get941windowData(modClient vmodAccountClosureInstructions)
        {
            throw new NotImplementedException();
        }

        public string SaveAccCloDxData(List<mod941window> vlst, string vremark)
        {
            throw new NotImplementedException();
        }
    }
}
