/*
 * Posts cash or bank entries from an uploaded file to a general account through PostLedgerFile.
 */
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
            // A null account code is looked up as an empty string instead of passing null, and the
            // code must exist in GeneralAccounts.
            if (!Exists("GeneralAccounts", "CACCOUNTCODE", vmmod.CACCOUNTCODE ?? ""))
                throw Refuse("There is no cash or bank account " + vmmod.CACCOUNTCODE);
            // A payment debits the account's client, a receipt credits it.
            return PostLedgerFile(vmmod.CFILENAME, vmmod.CVOUCHERTYPE, vmmod.CACCOUNTCODE, vmmod.DENTRYDATE, vmmod.CVOUCHERTYPE == "Payment" ? 1 : -1) + " entries imported";
        }
    }
}
