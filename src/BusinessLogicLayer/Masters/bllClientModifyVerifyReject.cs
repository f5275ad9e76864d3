/*
 * Acts on pending client modification requests. It lists the requests that have a given status,
 * with the current client name, and applies an uploaded decision file, copying each verified
 * request into ClientMaster and auditing it.
 */
using System;
using Model.Settings;
using Model.User;
using System.IO;
using System.Linq;

namespace BusinessLogicLayer.Masters
{
    public class bllClientModifyVerifyReject : bllBase
    {
        public bllClientModifyVerifyReject(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetBOModifyVerifyReject(string vType)
        {
            return ZipQuery("SELECT m.*, c.CCLIENTNAME AS CCURRENTNAME FROM ClientModification m LEFT JOIN ClientMaster c ON c.CCLIENTBOID = m.CCLIENTBOID WHERE m.CSTATUS = ? ORDER BY m.NREQUESTNO", vType);
        }

        /// <summary>
        /// Copies only columns that both tables share, minus CCLIENTBOID and CVERIFIEDBY, so the
        /// master's key and its verifier are never taken from a request.
        /// </summary>
        public string SaveBoModifyVerifyReject(string vFileNames)
        {
            // The uploaded file has a line a request: its number, a comma, and Verified or Rejected.
            string[] vFields = Columns("ClientModification").Intersect(Columns("ClientMaster")).Where(c => c != "CCLIENTBOID" && c != "CVERIFIEDBY").ToArray();
            int vVerified = 0, vRejected = 0;
            foreach (string[] vLine in File.ReadAllLines(_CurrentUser.DBFileDirectory + vFileNames).Where(l => l.Contains(",")).Select(l => l.Split(',')))
            {
                string vRequestNo = vLine[0].Trim(), vStatus = vLine[1].Trim();
                // The match is exact and case-sensitive, and one bad status ends the loop with an
                // exception at that line.
                if (vStatus != "Verified" && vStatus != "Rejected")
                    throw Refuse("Request " + vRequestNo + " is to be Verified or Rejected, not " + vStatus);
                // Only Pending requests change, so an unknown or already decided request number
                // updates nothing and is counted neither way.
                if (ExecuteNonQuery("UPDATE ClientModification SET CSTATUS = ?, CVERIFIEDBY = ? WHERE NREQUESTNO = ? AND CSTATUS = 'Pending'", vStatus, _CurrentUser.LoginName, vRequestNo) == 0)
                    continue;
                if (vStatus == "Rejected")
                {
                    vRejected++;
                    continue;
                }
                // IFNULL keeps the master value wherever the request column is null. Every
                // placeholder takes the request number, so three columns need four copies: one per
                // column and one for the WHERE.
                ExecuteNonQuery("UPDATE ClientMaster SET " + string.Join(", ", vFields.Select(c => c + " = IFNULL((SELECT " + c + " FROM ClientModification WHERE NREQUESTNO = ?), " + c + ")"))
                    + " WHERE CCLIENTBOID = (SELECT CCLIENTBOID FROM ClientModification WHERE NREQUESTNO = ?)", Enumerable.Repeat((object)vRequestNo, vFields.Length + 1).ToArray());
                Audit("ClientMaster", "CCLIENTBOID = (SELECT CCLIENTBOID FROM ClientModification WHERE NREQUESTNO = ?)", vRequestNo);
                vVerified++;
            }
            return vVerified + " requests verified, " + vRejected + " rejected";
        }
    }
}
