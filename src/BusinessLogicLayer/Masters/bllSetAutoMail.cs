/*
 * Sets up statements by mail for an account. The read returns the setting with the client's email
 * id. The save checks the account, requires an email id, writes the AutoMail row and then mails
 * the client a summary of the setting.
 */
using System;
using Model.Masters;
using Model.Settings;
using Model.User;
using Model.Helper;

namespace BusinessLogicLayer.Masters
{
    public class bllSetAutoMail : bllBase
    {
        public bllSetAutoMail(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getSetAutoMail(string vBOID)
        {
            return ZipQuery("SELECT a.*, c.CEMAILID FROM AutoMail a JOIN ClientMaster c ON c.CCLIENTBOID = a.CCLIENTBOID WHERE a.CCLIENTBOID = ?", vBOID);
        }

        public string SaveSetAutoMail(modSetAutoMail vmodSetAutoMail)
        {
            ClientStatus(vmodSetAutoMail.CCLIENTBOID);
            // Convert.ToString turns a null or DBNull result into an empty string, so a missing
            // account row and an empty email id both reach the refusal.
            string vEmail = Convert.ToString(ExecuteScalar("SELECT CEMAILID FROM ClientMaster WHERE CCLIENTBOID = ?", vmodSetAutoMail.CCLIENTBOID));
            if (vEmail == "")
                throw Refuse("Account " + vmodSetAutoMail.CCLIENTBOID + " has no email id");
            WriteRecord("AutoMail", vmodSetAutoMail);
            // The AutoMail row is written before the mail is sent, and the mail object is disposed
            // when the using block ends.
            using (bllSendMail oMail = new bllSendMail(_CurrentUser))
                oMail.setSendMail(new modEmailSender { CTO = vEmail, CSUBJECT = "Statements by mail",
                    CMESSAGE = "Account " + vmodSetAutoMail.CCLIENTBOID + " will get by mail, " + vmodSetAutoMail.CFREQUENCY + ": holdings " + vmodSetAutoMail.CHOLDING + ", transactions " + vmodSetAutoMail.CTRANSACTION + ", bills " + vmodSetAutoMail.CBILL + "." });
            return "Auto mail set for " + vmodSetAutoMail.CCLIENTBOID;
        }
    }
}
