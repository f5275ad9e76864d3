/*
 * Builds the list of client accounts in a BO id range, and optionally one branch. It mails each
 * client who has an email id a note on how the statements are opened and returns the list zipped,
 * with a status per row. The CSTATUS column is selected as an empty string so that each row can be
 * marked in place while mailing.
 */
using System;
using Model.Masters.SetupAccounts.BoAccounts;
using Model.Settings;
using Model.User;
using System.Data;
using Model.Helper;

namespace BusinessLogicLayer.Masters.SetupAccounts.BoAccounts
{
    public class bllClientPasswordMailer : bllBase
    {
        public bllClientPasswordMailer(modUsers vUser)
            : base(vUser)
        {
        }

        /// <summary>
        /// A null or empty from id starts at the lowest id, and a null or empty to id runs up to
        /// '9999999999999999'. A null or empty branch code matches every branch, and rows come in
        /// BO id order.
        /// </summary>
        public modZipClass getClPassMailerDetails(modClientPasswordMailerparam voRepParam)
        {
            // The statements mailed to a client open with the holder's PAN in capital letters: each client is told so.
            DataTable dt = GetDataTable("SELECT CCLIENTBOID, CCLIENTNAME, CEMAILID, '' AS CSTATUS FROM ClientMaster WHERE CCLIENTBOID BETWEEN IFNULL(?, '') AND IFNULL(NULLIF(?, ''), '9999999999999999') "
                + "AND IFNULL(?, '') IN ('', CBRANCHCODE) ORDER BY CCLIENTBOID", voRepParam.CFROMBOID, voRepParam.CTOBOID, voRepParam.CBRANCHCODE);
            using (bllSendMail oMail = new bllSendMail(_CurrentUser))
                foreach (DataRow dr in dt.Rows)
                {
                    // Convert.ToString turns a DBNull email into an empty string, so a missing
                    // address is recorded as 'No email id' and skipped before the string cast
                    // below.
                    if (string.IsNullOrWhiteSpace(Convert.ToString(dr["CEMAILID"])))
                    {
                        dr["CSTATUS"] = "No email id";
                        continue;
                    }
                    oMail.setSendMail(new modEmailSender { CTO = (string)dr["CEMAILID"], CSUBJECT = "Password of your statements",
                        CMESSAGE = "Dear " + dr["CCLIENTNAME"] + ",<br>The statements of account " + dr["CCLIENTBOID"] + " that we mail you open with your PAN in capital letters." });
                    // A row is marked Mailed once setSendMail returns; if it throws, the loop
                    // stops and no table is returned.
                    dr["CSTATUS"] = "Mailed";
                }
            return ZipWithSerialization(dt);
        }
    }
}
