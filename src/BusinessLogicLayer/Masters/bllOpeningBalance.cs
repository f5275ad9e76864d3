using System;
using System.Collections.Generic;
using Model.Masters;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllOpeningBalance : bllBase
    {
        public bllOpeningBalance(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getOpeningBalanceDetails(modBranchwiseOpeningBalance vmodBranchwiseOpeningBalance)
        {
            throw new NotImplementedException();
        }

        public modZipClass saveOpeningbal(modBranchwiseOpeningBalance vmodBranchwiseOpeningBalance, List<modBranchwiseOpeningBalance> vlstmodBranchwiseOpeningBalance)
        {
            throw new NotImplementedException();
        }
    }
}
