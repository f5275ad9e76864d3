/*
 * Reconciles a bank account against an uploaded statement: each line stamps at most one
 * unreconciled entry with the statement date. The read lists all bank ledger rows of the account,
 * or only the reconciled or the unreconciled ones.
 */
using System;
using System.Globalization;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions.BankReconciliation
{
    public class bllAutoReconciliation : bllManualReconcilation
    {
        public bllAutoReconciliation(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getAutoReconciliation(string vAccountcode, string vRecotype)
        {
            return ZipQuery("SELECT * FROM BankLedger WHERE CACCOUNTCODE = ? AND IFNULL(?, '') IN ('', IIF(DRECODATE IS NULL, 'Unreconciled', 'Reconciled'))", vAccountcode, vRecotype);
        }

        // Each line of the bank statement a date, an amount (a deposit positive) and a reference that the voucher number or narration of the entry holds.
        public string SaveReco(modAutoReconciliation vmodParam)
        {
            int vMatched = 0;
            string vAccount = Account(vmodParam.CACCOUNTCODE);
            int vLines = EachLine(vmodParam.CFILENAME, f =>
            {
                // Date and amount are parsed with the invariant culture, and a value that does not
                // parse throws.
                DateTime vDate = DateTime.Parse(f[0], CultureInfo.InvariantCulture);
                // An entry matches when debit minus credit is within 0.005 of the amount, so a
                // 1500 deposit matches a debit of 1500 and -200 matches a credit of 200. The
                // earliest such entry dated on or before the statement date is taken.
                vMatched += ExecuteNonQuery("UPDATE Ledger SET DRECODATE = ? WHERE NENTRYID = (SELECT NENTRYID FROM BankLedger WHERE CACCOUNTCODE = ? AND DRECODATE IS NULL AND ABS(NDEBIT - NCREDIT - ?) < 0.005 "
                    + "AND date(DENTRYDATE) <= date(?) AND (CVOUCHERNO = ? OR CNARRATION LIKE '%' || ? || '%') ORDER BY DENTRYDATE LIMIT 1)", vDate, vAccount, double.Parse(f[1], CultureInfo.InvariantCulture), vDate, f[2], f[2]);
            });
            return vMatched + " of " + vLines + " statement lines reconciled";
        }
    }
}
