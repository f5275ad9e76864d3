/*
 * Posts debit and credit notes, or bulk journal entries, from an uploaded file into the ledger
 * through PostLedgerFile, and can list or delete a voucher type's ledger entries of one date.
 */
using System;
using Model.Settings;
using Model.User;
using Model.Utility.Addon;
using System.Collections.Generic;

namespace BusinessLogicLayer.Utility.Addon
{
    public class bllImportDrCrNote : bllBase
    {
        public bllImportDrCrNote(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getCBSeries(string vCBSeries)
        {
            // A null or empty series lists every voucher series; otherwise only rows of that
            // voucher type.
            return ZipQuery("SELECT * FROM VoucherSeries WHERE IFNULL(?, '') IN ('', CVOUCHERTYPE)", vCBSeries);
        }

        public string setImportDrCrNote(ImportDrCrNoteParam vmodImportDrCrNoteParam)
        {
            // No account is passed, and the result of PostLedgerFile leads the message.
            return PostLedgerFile(vmodImportDrCrNoteParam.CFILENAME, vmodImportDrCrNoteParam.CVOUCHERTYPE, null, vmodImportDrCrNoteParam.DENTRYDATE, 1) + " notes imported";
        }

        public modZipClass setBulkJVImport(ImportDrCrNoteParam vmodImportDrCrNoteParam, out string vError)
        {
            List<string> vErrors = new List<string>();
            // Errors that PostLedgerFile puts into vErrors are joined one per line into vError;
            // with none, vError is an empty string.
            PostLedgerFile(vmodImportDrCrNoteParam.CFILENAME, vmodImportDrCrNoteParam.CVOUCHERTYPE, null, vmodImportDrCrNoteParam.DENTRYDATE, 1, vErrors);
            vError = string.Join(Environment.NewLine, vErrors);
            // The answer is every ledger entry of that type and date in entry order, including
            // ones that were there before the import.
            return ZipQuery("SELECT * FROM Ledger WHERE CVOUCHERTYPE = ? AND DENTRYDATE = ? ORDER BY NENTRYID", vmodImportDrCrNoteParam.CVOUCHERTYPE, vmodImportDrCrNoteParam.DENTRYDATE);
        }

        public string setBulkJVDelete(ImportDrCrNoteParam vmodImportDrCrNoteParam)
        {
            // Entries that carry a bill number are kept; only those with a null CBILLNO of that
            // type and date are deleted.
            return ExecuteNonQuery("DELETE FROM Ledger WHERE CVOUCHERTYPE = ? AND DENTRYDATE = ? AND CBILLNO IS NULL", vmodImportDrCrNoteParam.CVOUCHERTYPE, vmodImportDrCrNoteParam.DENTRYDATE) + " entries deleted";
        }
    }
}
