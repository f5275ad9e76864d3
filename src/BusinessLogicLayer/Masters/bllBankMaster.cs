/*
 * Gives every column of every row of the Bank table, packed by ZipQuery for the caller.
 */
using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllBankMaster : bllBase
    {
        public bllBankMaster(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getAllBankDetail()
        {
            return ZipQuery("SELECT * FROM Bank");
        }
    }
}
