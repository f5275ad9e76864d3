/*
 * Shows outwards from an attached LD database and marks the outwards listed in an uploaded text
 * file as restricted.
 */
using System;
using Model.Settings;
using Model.User;
using System.IO;
using System.Linq;

namespace BusinessLogicLayer.Utility
{
    public class bllLDRestrictOutwardDetails : bllBase
    {
        public bllLDRestrictOutwardDetails(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getOutwardDetails(string vLDConnectionString)
        {
            AttachLD(vLDConnectionString);
            return ZipQuery("SELECT * FROM LD.Outward ORDER BY DOUTWARDDATE DESC");
        }

        public string SaveOutwardDetails(string vFilename)
        {
            // The uploaded file has a line an outward to restrict: the LD account, a comma and the ISIN.
            AttachLD(null);
            // Lines without a comma are skipped; each line gives the account and ISIN, trimmed,
            // and the count is the sum of rows each UPDATE touched, so a line matching nothing
            // adds 0.
            return File.ReadAllLines(_CurrentUser.DBFileDirectory + vFilename).Where(l => l.Contains(",")).Select(l => l.Split(',')).Sum(l => ExecuteNonQuery(
                "UPDATE LD.Outward SET CRESTRICTED = 'Y' WHERE CACCOUNTCODE = ? AND CISINCODE = ?", l[0].Trim(), l[1].Trim())) + " outwards restricted";
        }
    }
}
