/*
 * Selects the instructions of one execution day, narrowed to a batch and an entry method where
 * given, and counts them by method, by batch and by account for mailing. The three lookups share
 * one condition, Chosen, and its values, Values, in matching order. UpdateEmailStatus mails each
 * account its message under the subject stored for a file type, and logs every row in MessageLog,
 * mailed or not.
 */
using System;
using System.Collections.Generic;
using Model.Settings;
using Model.User;
using Model.Utility;
using System.Linq;
using Model.Helper;

namespace BusinessLogicLayer.Utility
{
    public class bllSendEmail : bllBase
    {
        public bllSendEmail(modUsers vUser)
            : base(vUser)
        {
        }

        /// <summary>
        /// The instructions of the day, of the batch and entry method where given.
        /// </summary>
        private const string Chosen = "i.DEXECUTIONDATE >= ? AND i.DEXECUTIONDATE < ? AND (? IS NULL OR i.NBATCHNO = ?) AND (? IS NULL OR i.NENTRYMETHOD = ?)";

        /// <summary>
        /// The order must match the six ? of Chosen: day start, next day, batch twice, method
        /// twice. A null batch or method makes "? IS NULL" true, so that filter drops out.
        /// </summary>
        private static object[] Values(modSendEmailInst vChosen)
        {
            return new object[] { vChosen.DEXECUTIONDATE.Date, vChosen.DEXECUTIONDATE.Date.AddDays(1), vChosen.NBATCHNO, vChosen.NBATCHNO, vChosen.NENTRYMETHOD, vChosen.NENTRYMETHOD };
        }

        public modZipClass getInstMode(modSendEmailInst vmmod)
        {
            return ZipQuery("SELECT NENTRYMETHOD, COUNT(*) AS NINSTRUCTIONS FROM Instruction i WHERE " + Chosen + " GROUP BY NENTRYMETHOD", Values(vmmod));
        }

        public modZipClass getBatchNumber(modSendEmailInst vmmod)
        {
            // Instructions not yet in a batch are left out of the batch counts.
            return ZipQuery("SELECT NBATCHNO, COUNT(*) AS NINSTRUCTIONS FROM Instruction i WHERE NBATCHNO IS NOT NULL AND " + Chosen + " GROUP BY NBATCHNO", Values(vmmod));
        }

        public modZipClass getClientMailDetails(modSendEmailInst vmmod)
        {
            return ZipQuery("SELECT c.CCLIENTBOID, c.CCLIENTNAME, c.CEMAILID, COUNT(*) AS NINSTRUCTIONS FROM Instruction i JOIN ClientMaster c ON c.CCLIENTBOID = i.CCLIENTBOID WHERE " + Chosen
                + " GROUP BY c.CCLIENTBOID, c.CCLIENTNAME, c.CEMAILID ORDER BY c.CCLIENTBOID", Values(vmmod));
        }

        public string UpdateEmailSubject(modSendEmailSub vmmod)
        {
            if (string.IsNullOrWhiteSpace(vmmod.CSUBJECT))
                throw Refuse("The subject is empty");
            WriteRecord("EmailSubject", vmmod);
            return "Subject of file type " + vmmod.NFILETYPE + " saved";
        }

        public string UpdateEmailStatus(List<modSendEmail> vmmod, int vFileType)
        {
            // ExecuteScalar gives null when the file type has no subject row, and that is refused
            // before any mail goes out.
            object vSubject = ExecuteScalar("SELECT CSUBJECT FROM EmailSubject WHERE NFILETYPE = ?", vFileType);
            if (vSubject == null)
                throw Refuse("Set the subject of file type " + vFileType + " first");
            using (bllSendMail oMail = new bllSendMail(_CurrentUser))
                foreach (modSendEmail vMail in vmmod)
                {
                    // An account without an email id is not mailed, but it is still logged, with
                    // the status "No email id".
                    bool vSend = !string.IsNullOrWhiteSpace(vMail.CEMAILID);
                    if (vSend)
                        oMail.setSendMail(new modEmailSender { CTO = vMail.CEMAILID, CSUBJECT = (string)vSubject, CMESSAGE = vMail.CMESSAGE });
                    ExecuteNonQuery("INSERT INTO MessageLog VALUES (?, 'Mail', ?, ?, ?, ?)", DateTime.Now, vMail.CCLIENTBOID, vMail.CEMAILID, vMail.CMESSAGE, vSend ? "Sent" : "No email id");
                }
            // The counts come from the list itself: every row with an email id is counted as sent.
            return vmmod.Count(m => !string.IsNullOrWhiteSpace(m.CEMAILID)) + " mails sent, " + vmmod.Count(m => string.IsNullOrWhiteSpace(m.CEMAILID)) + " without an email id";
        }
    }
}
