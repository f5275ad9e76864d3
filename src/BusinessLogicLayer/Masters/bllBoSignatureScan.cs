/*
 * Serves signature scanning: one query lists the accounts with no stored signature, in BOID order,
 * and the other fetches one account together with its signature.
 */
using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllBoSignatureScan : bllBase
    {
        public bllBoSignatureScan(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getPendingSigntureClients()
        {
            return ZipQuery("SELECT CCLIENTBOID, CCLIENTNAME, CBRANCHCODE FROM ClientMaster WHERE PSIGNATURE IS NULL ORDER BY CCLIENTBOID");
        }

        public modZipClass getReScanClientDetails(string vClientID)
        {
            // ClientStatus is called on the BOID before the query, so its check comes before any
            // row is read.
            ClientStatus(vClientID);
            return ZipQuery("SELECT CCLIENTBOID, CCLIENTNAME, CBRANCHCODE, PSIGNATURE FROM ClientMaster WHERE CCLIENTBOID = ?", vClientID);
        }
    }
}
