using System;
using System.Collections.Generic;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllDISscanInstruction : bllBase
    {
        public bllDISscanInstruction(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getDisScanRefresh(modDISscanInstructionParam vmmod)
        {
            throw new NotImplementedException();
        }

        public string SaveDisScanDetails(List<modDISscanInstruction> vmodParam)
        {
            throw new NotImplementedException();
        }
    }
}
