/*
 * Lists the charge codes and posts one named charge against many accounts at once.
 * saveAdditionalChargesDetails looks up the charge's description and refuses an unknown code. It
 * then passes each account's BOID and amount to Debit, with that description as the narration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model.Files;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Files
{
    public class bllBulkAdditionalCharges : bllBase
    {
        public bllBulkAdditionalCharges(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getChargesDetails()
        {
            return ZipQuery("SELECT DISTINCT CCHARGECODE, CCHARGEDESCRIPTION FROM Charges ORDER BY CCHARGECODE");
        }

        public string saveAdditionalChargesDetails(int vNFeescode, DateTime vDTransactionDate, List<modAdditionalCharges> vList)
        {
            // vNFeescode: the charge code debited.
            object vCharge = ExecuteScalar("SELECT IFNULL(CCHARGEDESCRIPTION, CCHARGECODE) FROM Charges WHERE CCHARGECODE = ?", vNFeescode.ToString());
            // ExecuteScalar yields null when no Charges row matches. A charge whose description is
            // null falls back to its code through IFNULL.
            if (vCharge == null)
                throw Refuse("There is no charge " + vNFeescode);
            return Debit(vDTransactionDate, (string)vCharge, vList.Select(c => new KeyValuePair<string, double?>(c.CCLIENTBOID, c.NAMOUNT))) + " additional charges posted";
        }
    }
}
