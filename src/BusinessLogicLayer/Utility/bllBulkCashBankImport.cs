using System;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllBulkCashBankImport : bllBase
    {
        public bllBulkCashBankImport(modUsers vUser)
            : base(vUser)
        {
        }

        public string setBulkCashBankImport(modBulkCashBankImportParam vmmod)
        {
            throw new NotImplementedException();
        }
    }
}
