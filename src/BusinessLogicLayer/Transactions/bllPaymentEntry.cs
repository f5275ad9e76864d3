/*
 * Keeps the cash, bank and journal entries of the Ledger table: lookups by entry type, account or
 * voucher, saves of single receipts and payments, and saves of balanced multi-line journal
 * vouchers. Listings go through Voucher and Entries, which join each row to its client and general
 * account names. New voucher numbers come from NextVoucher, which ties them to the ledger's next
 * entry id. Journal saves run inside Atomic, deleting the old voucher's lines before writing the
 * new ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllPaymentEntry : bllBase
    {
        public bllPaymentEntry(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getAllPaymentEntryDetail(string vEntryType)
        {
            // The type is a prefix: an empty type matches every entry with a type, and a null type
            // matches none, because null || '%' is null.
            return Entries("Ledger", "l.CVOUCHERTYPE LIKE ? || '%'", vEntryType);
        }

        public modZipClass getLedgerDetail(string vAccountCode)
        {
            // A cash or bank account's entries on its own side, a client's on the client's.
            return Entries(Exists("GeneralAccounts", "CACCOUNTCODE", vAccountCode ?? "") ? "BankLedger" : "Ledger", "? IN (l.CCLIENTBOID, l.CACCOUNTCODE)", vAccountCode);
        }

        public modZipClass getGeneralAccount()
        {
            return ZipQuery("SELECT * FROM GeneralAccounts ORDER BY CACCOUNTCODE");
        }

        public modZipClass getParticularAccount(string vcaccountcode, bool visgst)
        {
            // visgst true keeps only accounts with a GST number; false (0) turns the test off.
            return ZipQuery("SELECT * FROM GeneralAccounts WHERE CACCOUNTCODE LIKE ? || '%' AND (? = 0 OR IFNULL(CGSTNUMBER, '') <> '')", vcaccountcode, visgst ? 1 : 0);
        }

        /// <summary>
        /// Adds, modifies or deletes a cash or bank receipt (a credit of the client) or payment (a debit) through a cash or bank account, numbered in its voucher series.
        /// </summary>
        public string SavePaymentDetail(modPaymentEntry vmodPaymentEntry)
        {
            modPaymentEntry v = vmodPaymentEntry;
            // A delete skips every check, so only adds and modifies are validated and have their
            // debit, credit and number filled.
            if (v.Action != Model.Settings.Action.Delete)
            {
                ClientStatus(v.CCLIENTBOID);
                if (!Exists("GeneralAccounts", "CACCOUNTCODE", v.CACCOUNTCODE ?? ""))
                    throw Refuse("There is no cash or bank account " + v.CACCOUNTCODE);
                if (!(v.NAMOUNT > 0))
                    throw Refuse("An amount is required");
                // The amount goes to one side: a Payment of 500 gives NDEBIT 500 and NCREDIT 0,
                // and any other entry type gives NDEBIT 0 and NCREDIT 500.
                v.NDEBIT = v.CENTRYTYPE == "Payment" ? v.NAMOUNT : 0;
                v.NCREDIT = v.NAMOUNT - v.NDEBIT;
                // Only an add draws a new number; a modify sends CVOUCHERNO as null to the save.
                v.CVOUCHERNO = v.Action == Model.Settings.Action.Add ? NextVoucher(v.CVOUCHERTYPE) : null;
            }
            return SaveRecord("Ledger", "NENTRYID", v, v.Action, "DENTRYDATE");
        }

        /// <summary>
        /// The cash and bank accounts that the client's receipts were received in.
        /// </summary>
        public modZipClass getReciptBankDetail(string vCnlId)
        {
            return ZipQuery("SELECT DISTINCT g.* FROM Ledger l JOIN GeneralAccounts g ON g.CACCOUNTCODE = l.CACCOUNTCODE WHERE l.CCLIENTBOID = ? AND l.NCREDIT > 0", vCnlId);
        }

        public modZipClass getAllPaymentDetailEdit(modPaymentEntry vmodPaymentEntry)
        {
            return Entries("Ledger", "(l.NENTRYID = ? OR l.CVOUCHERNO = ?)", vmodPaymentEntry.NENTRYID, vmodPaymentEntry.CVOUCHERNO);
        }

        public modZipClass getJournalVoucherPreview(string vCSeriesType, string vCSeriesCode)
        {
            return Voucher(vCSeriesType, vCSeriesCode);
        }

        public modZipClass getCashBankReceiptPaymentPreview(string vCSeriesType)
        {
            return Voucher(vCSeriesType, null);
        }

        /// <summary>
        /// Adds, modifies or deletes a journal voucher: lines of clients or general accounts whose debits and credits are equal, under one number of its series.
        /// </summary>
        public string SaveJournalVoucher(modJournalVoucher vmodJournalVoucher)
        {
            modJournalVoucher v = vmodJournalVoucher;
            return Atomic(() =>
            {
                // A modify or delete first removes every line of the old voucher, and finding none
                // refuses the call. A modify then rewrites the lines under the same number.
                if (v.Action != Model.Settings.Action.Add && ExecuteNonQuery("DELETE FROM Ledger WHERE CVOUCHERTYPE = ? AND CVOUCHERNO = ?", v.CVOUCHERTYPE, v.CVOUCHERNO) == 0)
                    throw Refuse("There is no voucher " + v.CVOUCHERNO + " in series " + v.CVOUCHERTYPE);
                if (v.Action == Model.Settings.Action.Delete)
                    return "Voucher " + v.CVOUCHERNO + " deleted";
                List<modPaymentEntry> vLines = v.Lines ?? new List<modPaymentEntry>();
                // Example: a debit of 100 and credits of 60 and 40 sum to 0 and pass. Rounding to
                // 2 places lets float sums such as 0.1 + 0.2 - 0.3 count as equal. A voucher with
                // no debit is refused.
                if (v.DENTRYDATE == null || vLines.Sum(l => l.NDEBIT ?? 0) <= 0 || Math.Round(vLines.Sum(l => (l.NDEBIT ?? 0) - (l.NCREDIT ?? 0)), 2) != 0)
                    throw Refuse("A voucher needs a date, and debits and credits that are equal");
                string vNo = v.Action == Model.Settings.Action.Add ? NextVoucher(v.CVOUCHERTYPE) : v.CVOUCHERNO;
                foreach (modPaymentEntry l in vLines)
                {
                    // A line passes when either its client or its general account exists.
                    if (!Exists("ClientMaster", "CCLIENTBOID", l.CCLIENTBOID ?? "") && !Exists("GeneralAccounts", "CACCOUNTCODE", l.CACCOUNTCODE ?? ""))
                        throw Refuse("Each line needs a client's account or a general account");
                    // The id is cleared, and the voucher's type, number and date overwrite
                    // whatever each line carried, so all lines share them.
                    l.NENTRYID = null;
                    l.CVOUCHERTYPE = v.CVOUCHERTYPE;
                    l.CVOUCHERNO = vNo;
                    l.DENTRYDATE = v.DENTRYDATE;
                    WriteRecord("Ledger", l);
                }
                return "Voucher " + vNo + " saved";
            });
        }

        public modZipClass getJournalVoucherDetail(modJournalVoucher vmodJournalVoucher)
        {
            return Voucher(vmodJournalVoucher.CVOUCHERTYPE, vmodJournalVoucher.CVOUCHERNO);
        }

        public List<modPaymentVoucherSeries> getCBSeries(string vCENTRYTYPE)
        {
            return GetList<modPaymentVoucherSeries>("SELECT * FROM VoucherSeries WHERE CVOUCHERTYPE LIKE ? || '%' ORDER BY CVOUCHERTYPE", vCENTRYTYPE);
        }

        private modZipClass Voucher(string vSeries, string vVoucherNo)
        {
            // A null or empty number lists every voucher of the series, as the cash/bank preview
            // does.
            return Entries("Ledger", "l.CVOUCHERTYPE = ? AND IFNULL(?, '') IN ('', l.CVOUCHERNO)", vSeries, vVoucherNo);
        }

        private modZipClass Entries(string vLedger, string vWhere, params object[] vValues)
        {
            // vLedger and vWhere become part of the SQL text; the values go in as parameters in
            // the order of the ? marks.
            return ZipQuery("SELECT l.*, c.CCLIENTNAME, g.CACCOUNTNAME FROM " + vLedger + " l LEFT JOIN ClientMaster c ON c.CCLIENTBOID = l.CCLIENTBOID LEFT JOIN GeneralAccounts g ON g.CACCOUNTCODE = l.CACCOUNTCODE WHERE "
                + vWhere + " ORDER BY l.DENTRYDATE, l.NENTRYID", vValues);
        }

        /// <summary>
        /// A new voucher number of the series, numbered as the ledger's postings are (bllBase.PostLedgerFile).
        /// </summary>
        private string NextVoucher(string vSeries)
        {
            // Example: prefix JV and a highest entry id of 41 give JV42; an empty Ledger gives
            // JV1, and a null prefix gives the bare number. The number comes from all Ledger ids,
            // not from the series alone.
            object vNo = ExecuteScalar("SELECT IFNULL(CPREFIX, '') || (SELECT IFNULL(MAX(NENTRYID), 0) + 1 FROM Ledger) FROM VoucherSeries WHERE CVOUCHERTYPE = ?", vSeries);
            if (vNo == null)
                throw Refuse("There is no voucher series " + vSeries);
            return (string)vNo;
        }
    }
}
