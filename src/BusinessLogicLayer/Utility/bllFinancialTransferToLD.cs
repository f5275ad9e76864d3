/*
 * Posts untransferred bills as vouchers into an attached LD database and marks them transferred,
 * and looks up local and LD accounts. The save checks everything it can on local tables before
 * attaching LD, then writes the client debits, the one income credit and the transferred flags in
 * that order, so bills are marked only after their vouchers are written.
 */
using System;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllFinancialTransferToLD : bllBase
    {
        public bllFinancialTransferToLD(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getJVDetails(string vLDString)
        {
            AttachLD(vLDString);
            // The LD account name is looked up by code alone, across firms, and MIN gives a single
            // name even when several firms hold that code.
            return ZipQuery("SELECT b.*, c.CCLIENTNAME, c.CLDCODE, (SELECT MIN(a.CACCOUNTNAME) FROM LD.Account a WHERE a.CACCOUNTCODE = c.CLDCODE) AS CLDACCOUNTNAME FROM Bill b "
                + "JOIN ClientMaster c ON c.CCLIENTBOID = b.CCLIENTBOID WHERE b.CFINTRANSFER = 'N' ORDER BY b.CBILLNO");
        }

        public string saveFinancialDetails(modFinancialTransferToLD vmodParam)
        {
            // Each bill not yet transferred debits its client's LD account; their total credits the income account given.
            if (string.IsNullOrWhiteSpace(vmodParam.CLDACCOUNTCODE))
                throw Refuse("The LD income account is required");
            // Any untransferred bill whose client has no LD code stops the transfer before LD is
            // attached, and the first such client is named.
            object vNoCode = ExecuteScalar("SELECT b.CCLIENTBOID FROM Bill b JOIN ClientMaster c ON c.CCLIENTBOID = b.CCLIENTBOID WHERE b.CFINTRANSFER = 'N' AND IFNULL(c.CLDCODE, '') = ''");
            if (vNoCode != null)
                throw Refuse("Account " + vNoCode + " has no LD code");
            AttachLD(vmodParam.CLDCONNECTSTRING);
            // One debit voucher per bill, dated on the bill and narrated with its number; the
            // count of these vouchers is the number reported.
            int vCount = ExecuteNonQuery("INSERT INTO LD.Voucher (CFIRMNUMBER, DVOUCHERDATE, CACCOUNTCODE, NDEBIT, NCREDIT, CNARRATION) SELECT ?, b.DBILLDATE, c.CLDCODE, b.NAMOUNT, 0, 'Bill ' || b.CBILLNO "
                + "FROM Bill b JOIN ClientMaster c ON c.CCLIENTBOID = b.CCLIENTBOID WHERE b.CFINTRANSFER = 'N'", vmodParam.CFIRMNUMBER);
            // The credit is dated today and equals the sum of the bills just debited, so the
            // vouchers balance: bills of 100 and 250 give one credit of 350. HAVING COUNT(*) > 0
            // skips the credit row when there are no bills.
            ExecuteNonQuery("INSERT INTO LD.Voucher (CFIRMNUMBER, DVOUCHERDATE, CACCOUNTCODE, NDEBIT, NCREDIT, CNARRATION) SELECT ?, ?, ?, 0, SUM(NAMOUNT), 'Bills' FROM Bill WHERE CFINTRANSFER = 'N' HAVING COUNT(*) > 0",
                vmodParam.CFIRMNUMBER, DateTime.Today, vmodParam.CLDACCOUNTCODE);
            // Uses the same CFINTRANSFER = 'N' condition as the inserts, so the same bills are
            // marked that were posted.
            ExecuteNonQuery("UPDATE Bill SET CFINTRANSFER = 'Y' WHERE CFINTRANSFER = 'N'");
            return vCount + " bills transferred to LD firm " + vmodParam.CFIRMNUMBER;
        }

        public modFinancialTransferToLD getAccountCode(string vAccountCode)
        {
            // A missing account gives a refusal with the message passed first, rather than an
            // empty record.
            return GetRecord<modFinancialTransferToLD>("Account " + vAccountCode + " does not exist", "SELECT CACCOUNTCODE, CACCOUNTNAME, CLDACCOUNTCODE FROM GeneralAccounts WHERE CACCOUNTCODE = ?", vAccountCode);
        }

        public modFinancialTransferToLD getLDAccountCodeDetails(string vLDCODE, string vLDFirmNumber)
        {
            AttachLD(null);
            return GetRecord<modFinancialTransferToLD>("LD account " + vLDCODE + " does not exist", "SELECT CFIRMNUMBER, CACCOUNTCODE AS CLDACCOUNTCODE, CACCOUNTNAME FROM LD.Account WHERE CACCOUNTCODE = ? AND CFIRMNUMBER = ?",
                vLDCODE, vLDFirmNumber);
        }

        public modZipClass getAccountStatus()
        {
            // Bill counts and amounts per transfer flag, showing how much is still waiting.
            return ZipQuery("SELECT CFINTRANSFER, COUNT(*) AS NBILLS, SUM(NAMOUNT) AS NAMOUNT FROM Bill GROUP BY CFINTRANSFER");
        }
    }
}
