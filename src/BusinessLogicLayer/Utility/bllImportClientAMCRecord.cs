/*
 * Imports AMC codes for accounts from an uploaded text file and returns a table with the outcome
 * of every line, whether it was imported or not. Only lines that pass every check are written, and
 * a line that fails leaves the rest of the import going.
 */
using System;
using Model.Settings;
using Model.User;
using Model.Utility;
using System.Data;
using System.IO;
using System.Linq;

namespace BusinessLogicLayer.Utility
{
    public class bllImportClientAMCRecord : bllBase
    {
        public bllImportClientAMCRecord(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass SaveAMCRecord(modImportClientAMCRecord vlist)
        {
            // The uploaded file has a line an account: its BOID, its AMC code and the date it applies from (yyyy-MM-dd), with commas between.
            DataTable dt = new DataTable();
            // Columns are added by name only, so they are string columns.
            foreach (string vColumn in new[] { "CCLIENTBOID", "CAMCCODE", "CSTATUS" })
                dt.Columns.Add(vColumn);
            // Two commas are appended before splitting so a line with a single comma still has a
            // third field: "1201,AMC1" becomes fields "1201", "AMC1", "" and "", and its empty
            // date gives "No date". Fields past the third are ignored.
            foreach (string[] vLine in File.ReadAllLines(_CurrentUser.DBFileDirectory + vlist.CFILENAME).Where(l => l.Contains(",")).Select(l => (l + ",,").Split(',').Select(v => v.Trim()).ToArray()))
            {
                DateTime vFrom = DateTime.MinValue;
                // Checks run in order and the first failure is reported: account, then AMC code,
                // then date.
                string vStatus = !Exists("ClientMaster", "CCLIENTBOID", vLine[0]) ? "No such account" : !Exists("AMCCharges", "CAMCCODE", vLine[1]) ? "No such AMC code"
                    : !DateTime.TryParse(vLine[2], out vFrom) ? "No date" : "Imported";
                if (vStatus == "Imported")
                    ExecuteNonQuery("INSERT OR REPLACE INTO ClientAMC VALUES (?, ?, ?)", vLine[0], vLine[1], vFrom);
                dt.Rows.Add(vLine[0], vLine[1], vStatus);
            }
            return ZipWithSerialization(dt);
        }
    }
}
