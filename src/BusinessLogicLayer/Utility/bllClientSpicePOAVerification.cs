using System;
using System.Collections.Generic;
using Model.Settings;
using Model.User;
using Model.Utility;
using System.Linq;

namespace BusinessLogicLayer.Utility
{
    public class bllClientSpicePOAVerification : bllBase
    {
        public bllClientSpicePOAVerification(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getClientSpicePOAVerification(ClientSpicePOAVerificationParam vClientSpicePOAVerificationParam)
        {
            return ZipQuery("SELECT m.*, c.CCLIENTNAME FROM ClientPOA m JOIN ClientMaster c ON c.CCLIENTBOID = m.CCLIENTBOID WHERE IFNULL(?, '') IN ('', m.CPOAID) AND IFNULL(?, '') IN ('', m.CVERIFIED) ORDER BY m.CCLIENTBOID",
                vClientSpicePOAVerificationParam.CPOAID, vClientSpicePOAVerificationParam.CVERIFIED);
        }

        public string setClientSpicePOAVerification(List<modClientSpicePOAVerification> vlstClientSpicePOAVerification)
        {
            // The whole list is checked before any update, so one value other than Y or N leaves
            // every mapping unchanged.
            if (vlstClientSpicePOAVerification.Any(v => v.CVERIFIED != "Y" && v.CVERIFIED != "N"))
                throw Refuse("A POA mapping is verified (Y) or not (N)");
            // Pairs not in ClientPOA update nothing and add nothing to the count. The current user
            // is recorded as verifier.
            return vlstClientSpicePOAVerification.Sum(v => ExecuteNonQuery("UPDATE ClientPOA SET CVERIFIED = ?, CVERIFIEDBY = ? WHERE CCLIENTBOID = ? AND CPOAID = ?",
                v.CVERIFIED, _CurrentUser.LoginName, v.CCLIENTBOID, v.CPOAID)) + " POA mappings updated";
        }
    }
}
