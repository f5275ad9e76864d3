/*
 * Gathers the verified client modification requests of a date range, with account contact details
 * and exchange codes.
 */
using System;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllCCMClientModTransmitDetails : bllBase
    {
        public bllCCMClientModTransmitDetails(modUsers vUser)
            : base(vUser)
        {
        }

        /// <summary>
        /// The inner joins drop requests whose account lacks a ClientMaster or ClientUCC row, and
        /// an account with several UCC rows appears once for each; the end date gets a day added so
        /// the whole last day is included.
        /// </summary>
        public modZipClass GetCCMMasterDetails(modCCMClientModTransmitDetails vlist)
        {
            // The verified modifications of the period, with the exchange codes the clearing corporation knows the accounts by.
            return ZipQuery("SELECT m.NREQUESTNO, m.CCLIENTBOID, c.CCLIENTNAME, c.CPAN, c.CEMAILID, c.CMOBILENO, u.CEXCHANGEID, u.CUCC, u.CTMID FROM ClientModification m "
                + "JOIN ClientMaster c ON c.CCLIENTBOID = m.CCLIENTBOID JOIN ClientUCC u ON u.CCLIENTBOID = m.CCLIENTBOID WHERE m.CSTATUS = 'Verified' AND m.DREQUESTDATE >= ? AND m.DREQUESTDATE < ? ORDER BY m.NREQUESTNO",
                vlist.DFROMDATE.Date, vlist.DTODATE.Date.AddDays(1));
        }
    }
}
