using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllClientCloseInstruction : bllBase
    {
        public bllClientCloseInstruction(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getAllBOIDDetail(modClientCloseInstruction vmmodClientCloseInstruction)
        {
            throw new NotImplementedException();
        }

        public string saveClientCloseInstruction(modClientCloseInstruction vmmodClientCloseInstruction)
        {
            throw new NotImplementedException();
        }
    }
}
