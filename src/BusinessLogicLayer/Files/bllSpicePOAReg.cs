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
            return ZipQuery("SELECT CBPID, CBPNAME FROM BP WHERE CBPROLE = 'CM' ORDER BY CBPID");
        }

        public modZipClass getSpicePOADetails(modSpicePOARegParam vmodSpicePOARegParam)
        {
            return ZipQuery("SELECT " + Key + " AS CKEY, m.*, c.CCLIENTNAME, c.CPAN FROM ClientPOA m JOIN ClientMaster c ON c.CCLIENTBOID = m.CCLIENTBOID WHERE m.CVERIFIED = 'Y' AND IFNULL(?, '') IN ('', m.CPOAID) "
                + "AND NOT EXISTS (SELECT 1 FROM Exported e WHERE e.CKIND = 'POA' AND e.CKEY = " + Key + ") ORDER BY m.CPOAID, m.CCLIENTBOID", vmodSpicePOARegParam.CPOAID);
        }

        public string getBatchNo()
        {
            return Convert.ToString(ExecuteScalar("SELECT IFNULL(MAX(NFILENO), 0) + 1 FROM FileLog"));
        }

        public string UpdateSpicePOAReg(List<modSpicePOAReg> vExportList)
        {
            DataTable dt = GetDataTable("SELECT " + Key + " AS CKEY, m.*, c.CCLIENTNAME, c.CPAN FROM ClientPOA m JOIN ClientMaster c ON c.CCLIENTBOID = m.CCLIENTBOID WHERE m.CVERIFIED = 'Y' AND " + Key + " IN (SELECT value FROM json_each(?))",
                JsonList(vExportList.Select(r => r.CCLIENTBOID + "/" + r.CPOAID)));
            if (dt.Rows.Count < vExportList.Count)
                throw Refuse("Only verified POA mappings are registered");
            return ExportRows("POA", dt, true);
        }

        public string SpicePOARegResponse(List<modSpicePOAReg> vExportList)
        {
            return Respond("POA", vExportList.Select(r => new[] { r.CCLIENTBOID + "/" + r.CPOAID, r.CSTATUS, r.CREMARKS }));
        }

        /// <summary>
        /// A POA mapping's key in the registrations exported: its account and POA.
        /// </summary>
        private const string Key = "m.CCLIENTBOID || '/' || m.CPOAID";
    }
}
