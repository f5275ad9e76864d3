/*
 * Gives one menu's rights to several logins in a single call. The other methods hand the
 * single-user screens' calls on to the inherited user methods.
 */
using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Utility
{
    public class bllMultiCastMenu : bllCreateUser
    {
        public bllMultiCastMenu(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getRecordsOnLoad(string vUser)
        {
            return getRecordsOnLoaded(vUser);
        }

        public modZipClass getUserRecord(string vusername)
        {
            return getUserRecords(vusername);
        }

        public string InsertUpdateUserDetails(modMultiCastMenu vmodCreateUser, modMenu vmodMenu)
        {
            // Runs inside one savepoint, so an exception for any login rolls back the logins
            // already written before it.
            return Atomic(() =>
            {
                foreach (string vLoginName in vmodCreateUser.LOGINNAMES)
                {
                    // The same menu record is reused for each login, with only its login name
                    // swapped, so after the loop it holds the last login.
                    vmodMenu.CLOGINNAME = vLoginName;
                    InsertUpdateMenu(vmodMenu);
                }
                return "Rights on " + vmodMenu.CMENUCODE + " saved for " + vmodCreateUser.LOGINNAMES.Count + " users";
            });
        }

        public string InsertUpdateMenuDetails(modMenu vmodMenu)
        {
            return InsertUpdateMenu(vmodMenu);
        }

        public modZipClass getMenuByUserDetails(string vusername, bool vIsForProfile)
        {
            return getMenubyUser(vusername, vIsForProfile);
        }

        public modZipClass getAllUserDetail()
        {
            return getUser();
        }
    }
}
