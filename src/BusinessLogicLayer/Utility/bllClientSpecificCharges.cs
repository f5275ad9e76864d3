/*
 * Keeps per-client charge overrides. A save checks the client, then that the fees code really has
 * the charge and that a rate is given, writes the ClientCharge row and hands back the refreshed
 * full list, so the caller gets every override after each save.
 */
using System;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllClientSpecificCharges : bllBase
    {
        public bllClientSpecificCharges(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetClientSpecificCharges()
        {
            // LEFT JOIN keeps overrides whose client is missing from ClientMaster, with an empty
            // name.
            return ZipQuery("SELECT s.*, c.CCLIENTNAME FROM ClientCharge s LEFT JOIN ClientMaster c ON c.CCLIENTBOID = s.CCLIENTBOID ORDER BY s.CCLIENTBOID, s.CCHARGECODE");
        }

        public modZipClass SetClientSpecificCharges(modClientSpecificCharges vmodClientSpecificCharges)
        {
            // The client is passed to ClientStatus before the charge and rate checks, so a client
            // it turns away is never written.
            ClientStatus(vmodClientSpecificCharges.CCLIENTBOID);
            if (Convert.ToInt64(ExecuteScalar("SELECT COUNT(*) FROM Charges WHERE CFEESCODE = ? AND CCHARGECODE = ?", vmodClientSpecificCharges.CFEESCODE, vmodClientSpecificCharges.CCHARGECODE)) == 0)
                throw Refuse("Fees code " + vmodClientSpecificCharges.CFEESCODE + " has no charge " + vmodClientSpecificCharges.CCHARGECODE);
            // Written as a negated >= 0 so that a negative rate, and any value for which >= 0 is
            // false, is refused; zero is accepted.
            if (!(vmodClientSpecificCharges.NRATE >= 0))
                throw Refuse("A rate is required");
            WriteRecord("ClientCharge", vmodClientSpecificCharges);
            return GetClientSpecificCharges();
        }

        public modZipClass getFeesMainCode()
        {
            return FeesCodes();
        }

        public modZipClass getFeesCode()
        {
            return ZipQuery("SELECT CFEESCODE, CCHARGECODE, CCHARGEDESCRIPTION, NRATE FROM Charges ORDER BY CFEESCODE, CCHARGECODE");
        }
    }
}
