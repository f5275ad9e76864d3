/*
 * Registers verified POA mappings to accounts. It lists those not yet exported, exports a chosen
 * set, and records the responses. A mapping is keyed as its BOID and POA ID joined by a slash, the
 * Key expression, which is matched against CKEY in Exported and sent first to Respond.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Model.Settings;
using Model.Settings.SpiceGeneric.Debarred_Master;
using Model.User;

namespace BusinessLogicLayer.Files
{
    public class bllSpicePOAReg : bllBase
    {
        public bllSpicePOAReg(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getCMBPID()
        {
            return ZipQuery("SELECT * FROM BP WHERE CBPROLE = 'CM'");
        }

        public modZipClass getSpicePOADetails(modSpicePOARegParam vmodSpicePOARegParam)
        {
            // Verified ends in AND, so the appended text completes its WHERE clause. A null or
            // empty POA ID lists every mapping.
            return ZipQuery(Verified + "IFNULL(?, '') IN ('', m.CPOAID) AND NOT EXISTS (SELECT 1 FROM Exported WHERE CKIND = 'POA' AND CKEY = " + Key + ")", vmodSpicePOARegParam.CPOAID);
        }

        public string getBatchNo()
        {
            // The next file number is one past the largest logged, or 1 when FileLog is empty.
            return Convert.ToString(ExecuteScalar("SELECT IFNULL(MAX(NFILENO), 0) + 1 FROM FileLog"));
        }

        public string UpdateSpicePOAReg(List<modSpicePOAReg> vExportList)
        {
            DataTable dt = GetDataTable(Verified + Key + " IN (SELECT value FROM json_each(?))", JsonList(vExportList.Select(r => r.CCLIENTBOID + "/" + r.CPOAID)));
            // A shortfall means some pair was unverified, unknown or repeated, and the whole set
            // is refused.
            if (dt.Rows.Count < vExportList.Count)
                throw Refuse("Only verified POA mappings are registered");
            return ExportRows("POA", dt, true);
        }

        public string SpicePOARegResponse(List<modSpicePOAReg> vExportList)
        {
            return Respond("POA", vExportList.Select(r => new[] { r.CCLIENTBOID + "/" + r.CPOAID, r.CSTATUS, r.CREMARKS }));
        }

        // A POA mapping's key in the registrations exported, and the verified mappings.
        private const string Key = "m.CCLIENTBOID || '/' || m.CPOAID";
        private const string Verified = "SELECT " + Key + " AS CKEY, m.*, c.CPAN FROM ClientPOA m JOIN ClientMaster c ON c.CCLIENTBOID = m.CCLIENTBOID WHERE m.CVERIFIED = 'Y' AND ";
    }
}
