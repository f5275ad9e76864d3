/*
 * Lists the reasons for closure, name change and karta change, and the client modification
 * requests in a date range, each request showing the description of its reason code.
 */
using System;
using Model.Settings;
using Model.User;
using Model.Utility.AuditTrail;

namespace BusinessLogicLayer.Utility
{
    public class bllClientAuditTrail : bllBase
    {
        public bllClientAuditTrail(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getReason()
        {
            return ZipQuery("SELECT CLOOKUPTYPE, CCODE, CDESCRIPTION FROM Lookup WHERE CLOOKUPTYPE IN ('ClosureReason', 'NameChangeReason', 'KartaChangeReason') ORDER BY CLOOKUPTYPE, CCODE");
        }

        public modZipClass getClientAudit(modClientAuditTrail vmod)
        {
            // A null or empty BOID matches every client, because IFNULL(?, '') IN ('',
            // m.CCLIENTBOID) holds either when the parameter is empty or when it equals the row's
            // BOID; the end date is made exclusive of the next day so the whole last day is
            // included.
            return ZipQuery("SELECT m.*, (SELECT l.CDESCRIPTION FROM Lookup l WHERE l.CCODE = m.CREASONCODE AND l.CLOOKUPTYPE IN ('ClosureReason', 'NameChangeReason', 'KartaChangeReason')) AS CREASON FROM ClientModification m "
                + "WHERE IFNULL(?, '') IN ('', m.CCLIENTBOID) AND m.DREQUESTDATE >= ? AND m.DREQUESTDATE < ? ORDER BY m.NREQUESTNO", vmod.CCLIENTBOID, vmod.DFROMDATE.Date, vmod.DTODATE.Date.AddDays(1));
        }
    }
}
