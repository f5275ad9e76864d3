/*
 * Reverses verification by listing accounts already marked verified, with who verified them, and
 * by passing an uploaded BOID file to the inherited SetVerified with N.
 */
using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllBoUnverifyDetails : bllBoVerifyDetails
    {
        public bllBoUnverifyDetails(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetBoUnVerify(modUsers vCurrentUser)
        {
            return ZipQuery("SELECT CCLIENTBOID, CINTERNALREFNO, CCLIENTNAME, CPAN, CBRANCHCODE, CVERIFIEDBY FROM ClientMaster WHERE CVERIFIED = 'Y'");
        }

        public string GetUnVerifyResult(string vfileName)
        {
            return SetVerified(vfileName, "N");
        }
    }
}
