/*
 * Backs account verification. It lists unverified accounts for one branch or all of them, returns
 * the full row for an internal reference number, and turns an uploaded BOID list into verified
 * flags.
 */
using System;
using Model.Settings;
using Model.User;
using System.IO;
using System.Linq;

namespace BusinessLogicLayer.Masters
{
    public class bllBoVerifyDetails : bllBase
    {
        public bllBoVerifyDetails(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetClientInfo(string vCboSelection)
        {
            // The selection is bound twice because the SQL has two placeholders; ALL makes the
            // first test true for every branch, while a value such as B01 keeps only branch B01.
            return ZipQuery("SELECT CCLIENTBOID, CINTERNALREFNO, CCLIENTNAME, CPAN, CBRANCHCODE, DOPENINGDATE FROM ClientMaster WHERE CVERIFIED = 'N' AND (? = 'ALL' OR CBRANCHCODE = ?)", vCboSelection, vCboSelection);
        }

        public modZipClass GetClientOtherDetails(string vInternalRefNo)
        {
            return ZipQuery("SELECT * FROM ClientMaster WHERE CINTERNALREFNO = ?", vInternalRefNo);
        }

        public string GetVerifyResult(string vfileName)
        {
            return SetVerified(vfileName, "Y");
        }

        /// <summary>
        /// Marks the accounts whose BOIDs the uploaded file lists, one a line, verified (Y) or unverified (N).
        /// </summary>
        protected string SetVerified(string vfileName, string vVerified)
        {
            // The file name is appended directly to the user's file directory, and lines that are
            // blank after trimming are dropped.
            string[] vBOIDs = File.ReadAllLines(_CurrentUser.DBFileDirectory + vfileName).Select(l => l.Trim()).Where(l => l != "").ToArray();
            // CVERIFIED <> skips accounts that already carry the flag, so with three BOIDs of
            // which one is already verified the result reads 2 of 3 accounts verified.
            int vCount = vBOIDs.Sum(vBOID => ExecuteNonQuery("UPDATE ClientMaster SET CVERIFIED = ?, CVERIFIEDBY = ? WHERE CCLIENTBOID = ? AND CVERIFIED <> ?", vVerified, _CurrentUser.LoginName, vBOID, vVerified));
            return vCount + " of " + vBOIDs.Length + " accounts " + (vVerified == "Y" ? "verified" : "unverified");
        }
    }
}
