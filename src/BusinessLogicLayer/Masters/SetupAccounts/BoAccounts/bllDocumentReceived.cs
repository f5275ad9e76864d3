/*
 * Shows which documents of the Document lookup one holder of an account has handed in, and records
 * a receipt after checking the account and the document code.
 */
using System;
using Model.Masters.SetupAccounts.BoAccounts;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.SetupAccounts.BoAccounts
{
    public class bllDocumentReceived : bllBase
    {
        public bllDocumentReceived(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getDocumentReceived(string vBOID, string vSelectedHolder)
        {
            // The left join lists every document code, with DRECEIVEDDATE null for those this
            // holder of this account has not given.
            return ZipQuery("SELECT l.CCODE AS CDOCUMENTCODE, l.CDESCRIPTION, d.DRECEIVEDDATE FROM Lookup l LEFT JOIN DocumentReceived d ON d.CDOCUMENTCODE = l.CCODE AND d.CCLIENTBOID = ? AND d.CHOLDER = ? "
                + "WHERE l.CLOOKUPTYPE = 'Document' ORDER BY l.CCODE", vBOID, vSelectedHolder);
        }

        public string setDocumentReceived(modDocumentReceived vDocumentReceived)
        {
            // ClientStatus is called on the account before anything is written; its returned
            // status is not used here.
            ClientStatus(vDocumentReceived.CCLIENTBOID);
            // The code must exist in the Document lookup; a count of zero refuses the receipt
            // before anything is written.
            if (Convert.ToInt64(ExecuteScalar("SELECT COUNT(*) FROM Lookup WHERE CLOOKUPTYPE = 'Document' AND CCODE = ?", vDocumentReceived.CDOCUMENTCODE)) == 0)
                throw Refuse("There is no document " + vDocumentReceived.CDOCUMENTCODE);
            WriteRecord("DocumentReceived", vDocumentReceived);
            return "Document " + vDocumentReceived.CDOCUMENTCODE + " of " + vDocumentReceived.CCLIENTBOID + " received";
        }
    }
}
