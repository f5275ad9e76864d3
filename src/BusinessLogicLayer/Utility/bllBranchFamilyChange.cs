/*
 * Records and applies bulk branch and family changes of accounts. getRecords pages through the
 * logged changes for a date range and an optional account. SetBranchFamily reads the uploaded file
 * from the user's database folder and gives each line a status. On Update it logs the old and new
 * values, changes ClientMaster and audits the row, then answers a table of every line with its
 * status.
 */
using System;
using Model;
using Model.Settings;
using Model.User;
using System.Data;
using System.IO;
using System.Linq;

namespace BusinessLogicLayer.Utility
{
    public class bllBranchFamilyChange : bllBase
    {
        public bllBranchFamilyChange(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getRecords(Package vpackage, DateTime vStartDate, DateTime vEndDate, string vBOID)
        {
            // A null package gives LIMIT -1 and OFFSET 0, which SQLite treats as no limit; page n
            // of size s skips n × s rows, so page 2 of 50 starts after 100.
            return ZipQuery("SELECT * FROM BranchFamilyChange WHERE DCHANGEDATE >= ? AND DCHANGEDATE < ? AND IFNULL(?, '') IN ('', CCLIENTBOID) ORDER BY DCHANGEDATE LIMIT ? OFFSET ?",
                vStartDate.Date, vEndDate.Date.AddDays(1), vBOID, vpackage?.NPACKAGESIZE ?? -1, (vpackage?.NPACKAGENO ?? 0) * (vpackage?.NPACKAGESIZE ?? 0));
        }

        public modZipClass SetBranchFamily(string vcFileName, string vcAction)
        {
            // The uploaded file has a line an account: its BOID, its new branch and its new family, with commas between.
            // "Check" answers whether each line can be applied; "Update" applies the lines that can.
            DataTable dt = new DataTable();
            foreach (string vColumn in new[] { "CCLIENTBOID", "CNEWBRANCHCODE", "CNEWFAMILYCODE", "CSTATUS" })
                dt.Columns.Add(vColumn);
            // Lines without a comma are skipped; the appended comma makes "A1,B1" split into A1,
            // B1 and an empty family, so the third value always exists.
            foreach (string[] vLine in File.ReadAllLines(_CurrentUser.DBFileDirectory + vcFileName).Where(l => l.Contains(",")).Select(l => (l + ",").Split(',').Select(v => v.Trim()).ToArray()))
            {
                // The checks run in order and the first one that fails names the status; an empty
                // family skips the family check, and a family with no branch fits any branch
                // through IFNULL.
                string vStatus = !Exists("ClientMaster", "CCLIENTBOID", vLine[0]) ? "No such account"
                    : !Exists("Branch", "CBRANCHCODE", vLine[1]) ? "No such branch"
                    : vLine[2] != "" && Convert.ToInt64(ExecuteScalar("SELECT COUNT(*) FROM Family WHERE CFAMILYCODE = ? AND IFNULL(CBRANCHCODE, ?) = ?", vLine[2], vLine[1], vLine[1])) == 0 ? "No such family in the branch"
                    : vcAction == "Update" ? "Changed" : "Valid";
                if (vStatus == "Changed")
                {
                    // The log row is written before the update so that it reads the old branch and
                    // family; its values are positional: account, old branch, new branch, old
                    // family, new family, time, user.
                    ExecuteNonQuery("INSERT INTO BranchFamilyChange SELECT CCLIENTBOID, CBRANCHCODE, ?, CFAMILYCODE, NULLIF(?, ''), ?, ? FROM ClientMaster WHERE CCLIENTBOID = ?",
                        vLine[1], vLine[2], DateTime.Now, _CurrentUser.LoginName, vLine[0]);
                    // An empty family becomes NULL, which clears the account's family.
                    ExecuteNonQuery("UPDATE ClientMaster SET CBRANCHCODE = ?, CFAMILYCODE = NULLIF(?, '') WHERE CCLIENTBOID = ?", vLine[1], vLine[2], vLine[0]);
                    Audit("ClientMaster", "CCLIENTBOID = ?", vLine[0]);
                }
                // Every line is added with its status, whether it was applied or not.
                dt.Rows.Add(vLine[0], vLine[1], vLine[2], vStatus);
            }
            return ZipWithSerialization(dt);
        }
    }
}
