/*
 * Builds each account's SMS text from an active message template, and sends the lines of an
 * uploaded file through an SMS provider's HTTP address. getClientSMSDetails fills the template's
 * placeholders in SQL. SaveSMSDetails calls the provider once per line and logs each result in
 * MessageLog.
 */
using System;
using System.Linq;
using Model.Settings;
using Model.User;
using Model.Utility;
using System.Data;
using System.IO;
using System.Net;

namespace BusinessLogicLayer.Utility
{
    public class bllSendSMS : bllBase
    {
        public bllSendSMS(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getClientSMSDetails(modSendSMSparam vmodSendSMSparam)
        {
            // The message of the code for each account with a mobile number: {0} stands for the holder's name, {1} for the BOID.
            if (Convert.ToInt64(ExecuteScalar("SELECT COUNT(*) FROM SMSMessage WHERE CACTIVE = 'Y' AND CMSGCODE = ?", vmodSendSMSparam.CMSGCODE)) == 0)
                throw Refuse("There is no active SMS message " + vmodSendSMSparam.CMSGCODE);
            // The join with SMSMessage, limited to one code, gives one row per account that has a
            // mobile number. A null or empty branch code matches every branch; otherwise only that
            // branch matches.
            return ZipQuery("SELECT c.CCLIENTBOID, c.CMOBILENO, replace(replace(t.CMESSAGE, '{0}', c.CCLIENTNAME), '{1}', c.CCLIENTBOID) AS CMESSAGE FROM ClientMaster c, SMSMessage t "
                + "WHERE t.CMSGCODE = ? AND IFNULL(c.CMOBILENO, '') <> '' AND IFNULL(?, '') IN ('', c.CBRANCHCODE) ORDER BY c.CCLIENTBOID", vmodSendSMSparam.CMSGCODE, vmodSendSMSparam.CBRANCHCODE);
        }

        public string SaveSMSDetails(string vsavefile, int vsmsprovider)
        {
            // Sends each line of the uploaded file, a mobile number, a comma and the message, through the provider chosen (its number in the list).
            DataTable dt = GetDataTable("SELECT * FROM SMSProvider WHERE ROWID = ? AND CACTIVE = 'Y'", vsmsprovider);
            // The provider must exist and be active; a missing one is refused before the file is
            // read.
            if (dt.Rows.Count == 0)
                throw Refuse("There is no active SMS provider " + vsmsprovider);
            DataRow dr = dt.Rows[0];
            int vSent = 0, vFailed = 0;
            using (WebClient oWeb = new WebClient())
                foreach (string[] vLine in File.ReadAllLines(_CurrentUser.DBFileDirectory + vsavefile).Where(l => l.Contains(",")).Select(l => l.Split(new[] { ',' }, 2)))
                {
                    string vStatus;
                    try
                    {
                        // Each line was split at its first comma only, so a message may hold
                        // commas. Each value is escaped into the query string, so characters such
                        // as & stay text.
                        oWeb.DownloadString(dr["CURL"] + "?user=" + Uri.EscapeDataString(Convert.ToString(dr["CUSERID"])) + "&password=" + Uri.EscapeDataString(Convert.ToString(dr["CPASSWORD"]))
                            + "&sender=" + Uri.EscapeDataString(Convert.ToString(dr["CSENDERID"])) + "&to=" + Uri.EscapeDataString(vLine[0].Trim()) + "&text=" + Uri.EscapeDataString(vLine[1].Trim()));
                        vStatus = "Sent";
                        vSent++;
                    }
                    catch (WebException oError)
                    {
                        // A failed request is logged with its error message and counted, and the
                        // remaining lines are still sent.
                        vStatus = oError.Message;
                        vFailed++;
                    }
                    ExecuteNonQuery("INSERT INTO MessageLog VALUES (?, 'SMS', NULL, ?, ?, ?)", DateTime.Now, vLine[0].Trim(), vLine[1].Trim(), vStatus);
                }
            return vSent + " SMS sent through " + dr["CPROVIDERNAME"] + ", " + vFailed + " failed";
        }
    }
}
