/*
 * Deletes bills of one bill date, optionally narrowed to a bill number and an account, together
 * with their ledger entries. The lookups feed the screen with bill dates and a date's billing
 * periods, and they check that a bill number or account has a bill on that date. Chosen builds the
 * shared filter and Values supplies its three parameters in the same order, so every filtered
 * query here picks the same bills. Deletion is refused while any chosen bill is flagged as
 * transferred to the accounts.
 */
using System;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllBillDeletion : bllBase
    {
        public bllBillDeletion(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getBillDate()
        {
            // Newest bill dates come first.
            return ZipQuery("SELECT DISTINCT DBILLDATE FROM Bill ORDER BY DBILLDATE DESC");
        }

        public modZipClass getTransDate(modBillDeletion vmodBillDeletion)
        {
            return ZipQuery("SELECT DISTINCT DFROMDATE, DTODATE FROM Bill WHERE DBILLDATE = ?", vmodBillDeletion.DBILLDATE);
        }

        public void getBillNo(modBillDeletion vmodBillDeletion)
        {
            // A count of zero refuses the bill number, and the date is shown as dd-MMM-yyyy in the
            // message.
            if (Convert.ToInt64(ExecuteScalar("SELECT COUNT(*) FROM Bill WHERE DBILLDATE = ? AND CBILLNO = ?", vmodBillDeletion.DBILLDATE, vmodBillDeletion.CBILLNO)) == 0)
                throw Refuse("There is no bill " + vmodBillDeletion.CBILLNO + " of " + vmodBillDeletion.DBILLDATE.ToString("dd-MMM-yyyy"));
        }

        public void getClientBOID(modBillDeletion vmodBillDeletion)
        {
            if (Convert.ToInt64(ExecuteScalar("SELECT COUNT(*) FROM Bill WHERE DBILLDATE = ? AND CCLIENTBOID = ?", vmodBillDeletion.DBILLDATE, vmodBillDeletion.CCLIENTBOID)) == 0)
                throw Refuse("Account " + vmodBillDeletion.CCLIENTBOID + " has no bill of " + vmodBillDeletion.DBILLDATE.ToString("dd-MMM-yyyy"));
        }

        public modZipClass getClientDetails(modBillDeletion vmodBillDeletion)
        {
            // The left join keeps bills whose account has no ClientMaster row, with a null name.
            return ZipQuery("SELECT b.*, c.CCLIENTNAME FROM Bill b LEFT JOIN ClientMaster c ON c.CCLIENTBOID = b.CCLIENTBOID WHERE " + Chosen("b"), Values(vmodBillDeletion));
        }

        public string SetBillProcedure(modBillDeletion vmodBillDeletion)
        {
            // A non-null result is the number of a chosen bill that is flagged as transferred, and
            // it blocks the whole deletion.
            object vTransferred = ExecuteScalar("SELECT CBILLNO FROM Bill b WHERE CFINTRANSFER = 'Y' AND " + Chosen("b"), Values(vmodBillDeletion));
            if (vTransferred != null)
                throw Refuse("Bill " + vTransferred + " is transferred to the accounts: unmark it first");
            // Ledger rows go first, while the bills that select them by CBILLNO still exist;
            // deleting the bills first would leave this subquery empty and the entries behind.
            ExecuteNonQuery("DELETE FROM Ledger WHERE CBILLNO IN (SELECT CBILLNO FROM Bill b WHERE " + Chosen("b") + ")", Values(vmodBillDeletion));
            // Only deleted bill rows are counted in the message, not ledger rows.
            return ExecuteNonQuery("DELETE FROM Bill WHERE CBILLNO IN (SELECT CBILLNO FROM Bill b WHERE " + Chosen("b") + ")", Values(vmodBillDeletion)) + " bills deleted";
        }

        /// <summary>
        /// The bills of the date, narrowed to the bill number and the account where they are given.
        /// </summary>
        private static string Chosen(string vAlias)
        {
            // A null or empty bill number or account matches every value; for example, a date with
            // an empty bill number and a given account selects all that account's bills of the
            // date.
            return vAlias + ".DBILLDATE = ? AND IFNULL(?, '') IN ('', " + vAlias + ".CBILLNO) AND IFNULL(?, '') IN ('', " + vAlias + ".CCLIENTBOID)";
        }

        private static object[] Values(modBillDeletion vmodBillDeletion)
        {
            // The order must follow Chosen's placeholders: date, bill number, account.
            return new object[] { vmodBillDeletion.DBILLDATE, vmodBillDeletion.CBILLNO, vmodBillDeletion.CCLIENTBOID };
        }
    }
}
