using System;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllBulkCashBankEntriesDelete : bllBase
    {
        public bllBulkCashBankEntriesDelete(modUsers vUser)
            : base(vUser)
        {
        }

        public string DeleteCashBankEntries(modBulkCashBankEntriesDelete vmodBulkCashBankEntriesDelete)
        {
            throw new NotImplementedException();
        }
    }
}
