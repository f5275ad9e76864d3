/*
 * Lists and saves charge rates specific to a DP id and optionally one client; each save answers
 * the whole list again.
 */
using System;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllSpecificDpClientCharges : bllBase
    {
        public bllSpecificDpClientCharges(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetSpecificDpClientCharges()
        {
            return ZipQuery("SELECT * FROM SpecificCharge ORDER BY CDPID, CCLIENTID, CCHARGECODE");
        }

        public modZipClass SetSpecificDpClientCharges(modSpecificDpClientCharges vSpecificDpClientCharges)
        {
            // The negated comparison refuses a negative rate and also any rate that fails the
            // comparison, such as one with no value.
            if (string.IsNullOrWhiteSpace(vSpecificDpClientCharges.CDPID) || !(vSpecificDpClientCharges.NRATE >= 0))
                throw Refuse("A DP id and a rate are required");
            // The charge code must be one of the Charges master; a null code is looked up as empty
            // text.
            if (!Exists("Charges", "CCHARGECODE", vSpecificDpClientCharges.CCHARGECODE ?? ""))
                throw Refuse("There is no charge " + vSpecificDpClientCharges.CCHARGECODE);
            vSpecificDpClientCharges.CCLIENTID = vSpecificDpClientCharges.CCLIENTID ?? "";
            WriteRecord("SpecificCharge", vSpecificDpClientCharges);
            return GetSpecificDpClientCharges();
        }
    }
}
