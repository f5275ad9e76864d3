/*
 * Reads and saves the profile of the logged-in user, keying both on the current login rather than
 * on anything the caller passes.
 */
using System;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllProfileSetup : bllBase
    {
        public bllProfileSetup(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getProfileSetup()
        {
            return ZipQuery("SELECT CLOGINNAME, CUSERNAME, CEMAILID, CMOBILENO FROM Users WHERE CLOGINNAME = ?", _CurrentUser.LoginName);
        }

        public string SaveProfileSetup(modProfileSetup vmodProfileSetup)
        {
            // Null properties keep their columns, since WriteRecord writes only non-null values
            // whose names are Users columns.
            WriteRecord("Users", vmodProfileSetup, "CLOGINNAME = ?", _CurrentUser.LoginName);
            return "Profile of " + _CurrentUser.LoginName + " saved";
        }
    }
}
