/*
 * Lists POA mappings to accounts through Mappings, either for viewing or for export. It also
 * fetches the signatures of one POA and one account together.
 */
using System;
using System.Data;
using Model.Files;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Files
{
    public class bllExportPOAClientMapping : bllBase
    {
        public bllExportPOAClientMapping(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getExportPOAClientMappingDetails(modExportPOAClientMapping vomodExportPOAClientMapping)
        {
            return ZipWithSerialization(Mappings(vomodExportPOAClientMapping));
        }

        public modZipClass getSignature(string vpoaIDchk, string vboIDchk)
        {
            // UNION ALL stacks the POA's signatures, tagged POA, above the account's, tagged
            // Account. An ID that matches nothing adds no rows.
            return ZipQuery("SELECT 'POA' AS CSIGNATORY, CSIGNATORYNAME AS CNAME, PSIGNATURE FROM POASignature WHERE CPOAID = ? UNION ALL SELECT 'Account', CCLIENTNAME, PSIGNATURE FROM ClientMaster WHERE CCLIENTBOID = ?", vpoaIDchk, vboIDchk);
        }

        public string getExportPOAClientMappingList(modExportPOAClientMapping vomodExportPOAClientMapping)
        {
            return ExportRows("POAMapping", Mappings(vomodExportPOAClientMapping), false);
        }

        private DataTable Mappings(modExportPOAClientMapping vCriteria)
        {
            // Each filter passes every row when it is null or empty. The LEFT JOIN keeps mappings
            // whose POA has no master row, with the name and type null.
            return GetDataTable("SELECT m.*, c.CCLIENTNAME, a.CPOANAME, a.CPOATYPE FROM ClientPOA m JOIN ClientMaster c ON c.CCLIENTBOID = m.CCLIENTBOID LEFT JOIN POA a ON a.CPOAID = m.CPOAID "
                + "WHERE IFNULL(?, '') IN ('', m.CPOAID) AND IFNULL(?, '') IN ('', m.CCLIENTBOID) ORDER BY m.CPOAID, m.CCLIENTBOID", vCriteria.CPOAID, vCriteria.CCLIENTBOID);
        }
    }
}
