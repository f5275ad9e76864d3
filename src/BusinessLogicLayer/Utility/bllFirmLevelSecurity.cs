/*
 * Controls which LD firms each user may reach. Saving replaces the user's whole list: existing
 * rows are deleted and one row per firm given is inserted.
 */
using System;
using System.Collections.Generic;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllFirmLevelSecurity : bllBase
    {
        public bllFirmLevelSecurity(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getUserOnLoad(string vUser)
        {
            AttachLD(null);
            // Every LD firm is listed, with CALLOWED 'Y' where the user has a row for it and 'N'
            // otherwise.
            return ZipQuery("SELECT f.*, CASE WHEN u.CFIRMNUMBER IS NULL THEN 'N' ELSE 'Y' END AS CALLOWED FROM LD.Firm f LEFT JOIN UserFirm u ON u.CFIRMNUMBER = f.CFIRMNUMBER AND u.CLOGINNAME = ? ORDER BY f.CFIRMNUMBER", vUser);
        }

        public modZipClass getUserDetails(string vUser)
        {
            return ZipQuery("SELECT * FROM UserFirm WHERE CLOGINNAME = ? ORDER BY CFIRMNUMBER", vUser);
        }

        public string UpdateFirmSec(List<modFirmLevelSecurity> vmList, string vuser)
        {
            // A null user is looked up as empty, so it is refused as a missing user before
            // anything is deleted.
            if (!Exists("Users", "CLOGINNAME", vuser ?? ""))
                throw Refuse("User " + vuser + " does not exist");
            // Clearing first means firms left out of the new list lose access, and an empty list
            // leaves the user with none.
            ExecuteNonQuery("DELETE FROM UserFirm WHERE CLOGINNAME = ?", vuser);
            vmList.ForEach(vFirm => ExecuteNonQuery("INSERT INTO UserFirm VALUES (?, ?)", vuser, vFirm.CFIRMNUMBER));
            return vmList.Count + " LD firms allowed to " + vuser;
        }
    }
}
