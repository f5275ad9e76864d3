/*
 * Compares clients' PANs with accounts in an attached LD database and marks matching clients as
 * verified. Each public method attaches LD with the given connection string first, since every
 * query reads tables under the LD prefix; only clients that have an LD code take part.
 */
using System;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllClientAccountVerification : bllBase
    {
        public bllClientAccountVerification(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getLDFirmList(string vcLDConnectString)
        {
            AttachLD(vcLDConnectString);
            return ZipQuery("SELECT * FROM LD.Firm ORDER BY CFIRMNUMBER");
        }

        public modZipClass getClientAccountVerification(ClientAccountVerificationParam vClientAccountVerificationParam)
        {
            AttachLD(vClientAccountVerificationParam.CLDCONNECTSTRING);
            // The LEFT JOIN keeps clients with no LD account in the chosen firm, and they get "Not
            // in LD"; IFNULL turns a missing PAN into an empty one, so two missing PANs count as
            // matched but one missing and one present differ.
            return ZipQuery("SELECT c.CCLIENTBOID, c.CCLIENTNAME, c.CPAN, c.CLDCODE, c.CLDVERIFIED, a.CACCOUNTNAME, a.CPAN AS CLDPAN, "
                + "CASE WHEN a.CACCOUNTCODE IS NULL THEN 'Not in LD' WHEN IFNULL(a.CPAN, '') <> IFNULL(c.CPAN, '') THEN 'PAN differs' ELSE 'Matched' END AS CSTATUS "
                + "FROM ClientMaster c LEFT JOIN LD.Account a ON a.CFIRMNUMBER = ? AND a.CACCOUNTCODE = c.CLDCODE WHERE c.CLDCODE IS NOT NULL ORDER BY c.CCLIENTBOID", vClientAccountVerificationParam.CFIRMNUMBER);
        }

        public string setClientAccountVerification(ClientAccountVerificationParam vClientAccountVerificationParam)
        {
            AttachLD(vClientAccountVerificationParam.CLDCONNECTSTRING);
            // Only clients whose PAN matches are set to 'Y'; clients that don't match keep
            // whatever CLDVERIFIED they had, and the message shows how many rows changed.
            return ExecuteNonQuery("UPDATE ClientMaster SET CLDVERIFIED = 'Y' WHERE CCLIENTBOID IN (SELECT c.CCLIENTBOID FROM ClientMaster c JOIN LD.Account a ON a.CFIRMNUMBER = ? "
                + "AND a.CACCOUNTCODE = c.CLDCODE AND IFNULL(a.CPAN, '') = IFNULL(c.CPAN, ''))", vClientAccountVerificationParam.CFIRMNUMBER) + " accounts verified with LD firm " + vClientAccountVerificationParam.CFIRMNUMBER;
        }
    }
}
