/*
 * Reports a bank account's reconciliation balances and entries, and records from an uploaded file
 * the day the bank cleared each ledger entry. Balances are read from BankLedger, while clearing
 * dates are written to Ledger rows that carry an account code. Account checks the code before the
 * balance query runs.
 */
using System;
using System.Data;
using System.Globalization;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions.BankReconciliation
{
    // A bank account's ledger entries on its side (BankLedger), each cleared by the bank on its DRECODATE; its debits add to the bank.
    public class bllManualReconcilation : bllBase
    {
        public bllManualReconcilation(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getBankDetails()
        {
            return ZipQuery("SELECT CACCOUNTCODE, CACCOUNTNAME FROM GeneralAccounts");
        }

        public modZipClass getManualRecoDetails(modManualReco vmodParam, out double? vopeningbal, out double? vbankbal)
        {
            // The opening balance sums entries made before the from date. The bank balance sums
            // only entries cleared by the to date, because a null DRECODATE makes the comparison
            // null and IIF takes 0. For example, a 100 debit cleared in the period and an
            // uncleared 40 credit give a bank balance of 100.
            DataRow dr = GetDataTable("SELECT TOTAL(IIF(date(DENTRYDATE) < date(?), NDEBIT - NCREDIT, 0)), TOTAL(IIF(date(DRECODATE) <= date(?), NDEBIT - NCREDIT, 0)) FROM BankLedger WHERE CACCOUNTCODE = ?",
                vmodParam.DFROMDATE, vmodParam.DTODATE, Account(vmodParam.CACCOUNTCODE)).Rows[0];
            // TOTAL yields 0.0 when no rows match, so both casts hold for an account without
            // entries.
            vopeningbal = (double)dr[0];
            vbankbal = (double)dr[1];
            return ZipQuery("SELECT * FROM BankLedger WHERE CACCOUNTCODE = ? AND date(DENTRYDATE) BETWEEN date(?) AND date(?)", vmodParam.CACCOUNTCODE, vmodParam.DFROMDATE, vmodParam.DTODATE);
        }

        // Each line an entry's NENTRYID and the date the bank cleared it, if any.
        public string saveManualReco(string vFileName)
        {
            return EachLine(vFileName, f =>
            {
                // A missing or empty second field leaves vDate null. That clears DRECODATE and,
                // through IFNULL, drops the entry-date test.
                object vDate = f.Length > 1 && f[1] != "" ? (object)DateTime.Parse(f[1], CultureInfo.InvariantCulture) : null;
                // A date earlier than the entry's own DENTRYDATE matches no row and is refused, as
                // is an unknown id.
                if (ExecuteNonQuery("UPDATE Ledger SET DRECODATE = ? WHERE NENTRYID = ? AND CACCOUNTCODE > '' AND date(DENTRYDATE) <= date(IFNULL(?, DENTRYDATE))", vDate, f[0], vDate) == 0)
                    throw Refuse("there is no bank entry " + f[0] + " made by that date");
            }) + " entries reconciled";
        }

        protected string Account(string vCode)
        {
            if (!Exists("GeneralAccounts", "CACCOUNTCODE", vCode ?? ""))
                throw Refuse("There is no account " + vCode);
            return vCode;
        }
    }
}
