/*
 * Lists the POA mappings the chosen action can apply to, and sets one mapping's CVERIFIED.
 * CVERIFIEDBY records the current user both when verifying and when unverifying.
 */
using System;
using Model.Masters.POA;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.POA
{
    public class bllPOAVerifyUnverify : bllBase
    {
        public bllPOAVerifyUnverify(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getVerifyUnverifyRecords(ApproveType vtype)
        {
            // Verify lists rows at N; any other type lists rows at Y, which are the ones an
            // unverify would change.
            return ZipQuery("SELECT m.*, c.CCLIENTNAME, p.CPOANAME FROM ClientPOA m LEFT JOIN ClientMaster c ON c.CCLIENTBOID = m.CCLIENTBOID LEFT JOIN POA p ON p.CPOAID = m.CPOAID WHERE m.CVERIFIED = ?",
                vtype == ApproveType.Verify ? "N" : "Y");
        }

        public string SavePOAVerifyUnverify(modPOAVerify vmodPOAVerify)
        {
            string vVerified = vmodPOAVerify.ApproveType == ApproveType.Verify ? "Y" : "N";
            // The CVERIFIED <> ? condition makes a repeat change nothing, so 0 rows means the
            // mapping does not exist or is already in that state. A NULL CVERIFIED never matches
            // either state.
            if (ExecuteNonQuery("UPDATE ClientPOA SET CVERIFIED = ?, CVERIFIEDBY = ? WHERE CCLIENTBOID = ? AND CPOAID = ? AND CVERIFIED <> ?", vVerified, _CurrentUser.LoginName, vmodPOAVerify.CCLIENTBOID, vmodPOAVerify.CPOAID, vVerified) == 0)
                throw Refuse("POA " + vmodPOAVerify.CPOAID + " of " + vmodPOAVerify.CCLIENTBOID + " is not mapped or is already " + (vVerified == "Y" ? "verified" : "unverified"));
            return "POA " + vmodPOAVerify.CPOAID + " of " + vmodPOAVerify.CCLIENTBOID + (vVerified == "Y" ? " verified" : " unverified");
        }
    }
}
