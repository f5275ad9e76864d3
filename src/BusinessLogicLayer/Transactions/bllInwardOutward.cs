using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllInwardOutward : bllBase
    {
        public bllInwardOutward(modUsers vUser)
            : base(vUser)
        {
        }

        /// <summary>
        /// The documents received that match the criteria: all of them, or those no outward entry answers yet.
        /// </summary>
        public modZipClass getInwardDoucumentDetails(modInwardOutward vmodInwardOutward, bool vIsAll)
        {
            return ZipWithSerialization(Match("DocumentRegister", vmodInwardOutward, "CDIRECTION = 'Inward' AND (? OR NOT EXISTS (SELECT 1 FROM DocumentRegister o WHERE o.NINWARDNO = DocumentRegister.NENTRYNO))", vIsAll));
        }

        public string SaveInwardOutward(modInwardOutward vmodInwardOutward)
        {
            vmodInwardOutward.CDIRECTION = "Inward";
            return SaveEntry(vmodInwardOutward);
        }

        public modZipClass getDocumentCode()
        {
            return ZipQuery("SELECT CCODE, CDESCRIPTION FROM Lookup WHERE CLOOKUPTYPE = 'Document' ORDER BY CCODE");
        }

        /// <summary>
        /// Adds, modifies or deletes a register entry: a document code of the lookup, an account where given.
        /// </summary>
        protected string SaveEntry(modInwardOutward vEntry)
        {
            if (Convert.ToInt64(ExecuteScalar("SELECT COUNT(*) FROM Lookup WHERE CLOOKUPTYPE = 'Document' AND CCODE = ?", vEntry.CDOCUMENTCODE)) == 0 && vEntry.Action != Model.Settings.Action.Delete)
                throw Refuse("A document code is required");
            Require("ClientMaster", "CCLIENTBOID", vEntry.CCLIENTBOID);
            vEntry.DENTRYDATE = vEntry.DENTRYDATE ?? DateTime.Now;
            return SaveRecord("DocumentRegister", "NENTRYNO", vEntry, vEntry.Action, "DENTRYDATE");
        }
    }
}
