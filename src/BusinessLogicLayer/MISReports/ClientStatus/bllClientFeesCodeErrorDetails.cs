/*
 * Lists accounts whose fees code has no row in FeesCode, ordered by account.
 */
using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports.ClientStatus
{
    public class bllClientFeesCodeErrorDetails : bllBase
    {
        public bllClientFeesCodeErrorDetails(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getClientFeesCodeErrorDetails()
        {
            // NOT EXISTS also keeps accounts with a null CFEESCODE, since f.CFEESCODE = NULL never
            // matches.
            return ZipQuery("SELECT CCLIENTBOID, CCLIENTNAME, CBRANCHCODE, CFEESCODE FROM ClientMaster c WHERE NOT EXISTS (SELECT 1 FROM FeesCode f WHERE f.CFEESCODE = c.CFEESCODE) ORDER BY CCLIENTBOID");
        }
    }
}
