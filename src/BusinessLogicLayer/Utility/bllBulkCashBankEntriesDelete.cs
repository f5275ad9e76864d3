/*
 * Deletes ledger entries of one voucher type between two dates, optionally for one account, and
 * reports how many were removed.
 */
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
            // The end date gets a day added and is compared with <, so entries at any time on the
            // last day are included; a null or empty account matches every account.
            int vCount = ExecuteNonQuery("DELETE FROM Ledger WHERE CVOUCHERTYPE = ? AND IFNULL(?, '') IN ('', CACCOUNTCODE) AND DENTRYDATE >= ? AND DENTRYDATE < ?",
                vmodBulkCashBankEntriesDelete.CVOUCHERTYPE, vmodBulkCashBankEntriesDelete.CACCOUNTCODE, vmodBulkCashBankEntriesDelete.DFROMDATE.Date, vmodBulkCashBankEntriesDelete.DTODATE.Date.AddDays(1));
            // When nothing is deleted, the request is refused instead of reporting zero.
            if (vCount == 0)
                throw Refuse("There are no " + vmodBulkCashBankEntriesDelete.CVOUCHERTYPE + " entries in those dates");
            return vCount + " entries deleted";
        }
    }
}
