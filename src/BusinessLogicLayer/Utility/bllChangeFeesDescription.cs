/*
 * Replaces fees-code descriptions from an uploaded text file and lists the current fees codes.
 * Every code in the file is checked before any description is written, so one unknown code stops
 * the whole upload and nothing changes.
 */
using System;
using Model.Settings;
using Model.User;
using System.IO;
using System.Linq;

namespace BusinessLogicLayer.Utility
{
    public class bllChangeFeesDescription : bllBase
    {
        public bllChangeFeesDescription(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass bllGetFeesDescription()
        {
            return FeesCodes();
        }

        public string bllSaveDescription(string vFileName)
        {
            // The uploaded file has a line a fees code: the code, a comma and its new description.
            string[][] vLines = File.ReadAllLines(_CurrentUser.DBFileDirectory + vFileName).Where(l => l.Contains(",")).Select(l => l.Split(new[] { ',' }, 2)).ToArray();
            // Codes are looked up trimmed but reported as written, and the update below runs only
            // after this list comes back empty.
            string[] vUnknown = vLines.Where(l => !Exists("FeesCode", "CFEESCODE", l[0].Trim())).Select(l => l[0]).ToArray();
            if (vUnknown.Length > 0)
                throw Refuse("There is no fees code " + string.Join(", ", vUnknown));
            // The count is the sum of rows each UPDATE touched, so a code listed twice counts
            // twice.
            return vLines.Sum(l => ExecuteNonQuery("UPDATE FeesCode SET CFEESDESCRIPTION = ? WHERE CFEESCODE = ?", l[1].Trim(), l[0].Trim())) + " fees descriptions changed";
        }
    }
}
