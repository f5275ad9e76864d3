/*
 * Finds client master accounts matching the criteria and returns or exports them, always through
 * Accounts, which removes the signature column first. getBoClientDetail returns one account with
 * its POA IDs.
 */
using System;
using System.Data;
using Model.Files;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Files
{
    public class bllExportBODetails : bllBase
    {
        public bllExportBODetails(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getExportBODetails(modExportBODetails vomodExportBODetails)
        {
            return ZipWithSerialization(Accounts(vomodExportBODetails));
        }

        public modZipClass getBoClientDetail(string vboID)
        {
            // GROUP_CONCAT joins the account's POA IDs with commas and gives null for an account
            // with none.
            return ZipQuery("SELECT c.*, (SELECT GROUP_CONCAT(CPOAID) FROM ClientPOA p WHERE p.CCLIENTBOID = c.CCLIENTBOID) AS CPOAIDS FROM ClientMaster c WHERE CCLIENTBOID = ?", vboID);
        }

        public string ExportBODetailList(modExportBODetails voExpInfo)
        {
            return ExportRows("BODetails", Accounts(voExpInfo), false);
        }

        // Without signatures.
        private DataTable Accounts(modExportBODetails vCriteria)
        {
            DataTable dt = Match("ClientMaster", vCriteria);
            dt.Columns.Remove("PSIGNATURE");
            return dt;
        }
    }
}
