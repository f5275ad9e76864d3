/*
 * Keeps the LD database's Demat table in step with the DP's holdings for one firm. Each method
 * calls AttachLD with the given connection string before its query, which then reads the LD tables
 * alongside the local ones. Accounts are linked through ClientMaster.CLDCODE matched against
 * Demat.CACCOUNTCODE. The two get methods preview the rows that the matching Set methods write or
 * delete.
 */
using System;
using Model.Settings;
using Model.User;
using Model.Utility.Ld_Demat;

namespace BusinessLogicLayer.Utility.Ld_Demat
{
    public class bllLdDematUpdate : bllBase
    {
        public bllLdDematUpdate(modUsers vUser)
            : base(vUser)
        {
        }

        /// <summary>
        /// LD's holdings of the firm that the DP's accounts no longer hold.
        /// </summary>
        private const string NotHeld = "d.CFIRMNUMBER = ? AND NOT EXISTS (SELECT 1 FROM Holding h JOIN ClientMaster c ON c.CCLIENTBOID = h.CCLIENTBOID WHERE c.CLDCODE = d.CACCOUNTCODE AND h.CISINCODE = d.CISINCODE)";

        public modZipClass getLdDematUpdate(LdDematUpdateparam vLdDematUpdateparam)
        {
            AttachLD(vLdDematUpdateparam.CLDCONNECTSTRING);
            // The left join keeps holdings that have no LD row, and IFNULL turns their missing
            // quantity into -1, so they are listed unless the free balance is itself -1.
            return ZipQuery("SELECT c.CLDCODE, h.CISINCODE, h.NFREEBALANCE, d.NQUANTITY AS NLDQUANTITY FROM Holding h JOIN ClientMaster c ON c.CCLIENTBOID = h.CCLIENTBOID "
                + "LEFT JOIN LD.Demat d ON d.CFIRMNUMBER = ? AND d.CACCOUNTCODE = c.CLDCODE AND d.CISINCODE = h.CISINCODE WHERE c.CLDCODE IS NOT NULL AND IFNULL(d.NQUANTITY, -1) <> h.NFREEBALANCE", vLdDematUpdateparam.CFIRMNUMBER);
        }

        public string SetLDDematProcedure(LdDematUpdateparam vLdDematUpdateparam)
        {
            AttachLD(vLdDematUpdateparam.CLDCONNECTSTRING);
            // The values are positional, so they must follow LD.Demat's column order: firm,
            // account, ISIN, quantity, time; every linked holding is written, and a row clashing
            // on a unique key is replaced.
            return ExecuteNonQuery("INSERT OR REPLACE INTO LD.Demat SELECT ?, c.CLDCODE, h.CISINCODE, h.NFREEBALANCE, ? FROM Holding h JOIN ClientMaster c ON c.CCLIENTBOID = h.CCLIENTBOID WHERE c.CLDCODE IS NOT NULL",
                vLdDematUpdateparam.CFIRMNUMBER, DateTime.Now) + " holdings updated in LD";
        }

        public modZipClass getLdDematDelete(LdDematUpdateparam vLdDematUpdateparam)
        {
            AttachLD(vLdDematUpdateparam.CLDCONNECTSTRING);
            // NotHeld is appended as text, and its only placeholder takes the firm number.
            return ZipQuery("SELECT * FROM LD.Demat d WHERE " + NotHeld, vLdDematUpdateparam.CFIRMNUMBER);
        }

        public string SetLDDematDeleteProcedure(LdDematUpdateparam vLdDematUpdateparam)
        {
            AttachLD(vLdDematUpdateparam.CLDCONNECTSTRING);
            // The subquery gives the table the alias d that NotHeld refers to, and its ROWIDs pick
            // the rows to delete.
            return ExecuteNonQuery("DELETE FROM LD.Demat WHERE ROWID IN (SELECT d.ROWID FROM LD.Demat d WHERE " + NotHeld + ")", vLdDematUpdateparam.CFIRMNUMBER) + " holdings deleted from LD";
        }
    }
}
