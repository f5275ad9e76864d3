/*
 * Maintains users and their menu rights. Saving a user also saves its rights on one menu, or
 * removes all its rights when the user is deleted; the menu queries list either every menu with
 * any rights the user has, or only the menus the user has rights on.
 */
using System;
using System.Data;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Utility
{
    public class bllCreateUser : bllBase
    {
        public bllCreateUser(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getRecordsOnLoaded(string vUser)
        {
            return getMenubyUser(vUser, false);
        }

        public modZipClass getUserRecords(string vusername)
        {
            // The password column is left out of both user queries, and a login with no row is
            // refused rather than returning an empty table.
            DataTable dt = GetDataTable("SELECT CLOGINNAME, CUSERNAME, CBRANCHCODE, CSHOWSIGNATURE, CEMAILID, CMOBILENO FROM Users WHERE CLOGINNAME = ?", vusername);
            if (dt.Rows.Count == 0)
                throw Refuse("User " + vusername + " does not exist");
            return ZipWithSerialization(dt);
        }

        public string InsertUpdateUser(modCreateUser vmodCreateUser, modMenu vmodMenu)
        {
            // A password is demanded only when adding; a modify without one goes on to SaveRecord.
            if (vmodCreateUser.Action == Model.Settings.Action.Add && string.IsNullOrWhiteSpace(vmodCreateUser.CPASSWORD))
                throw Refuse("A new user needs a password");
            Require("Branch", "CBRANCHCODE", vmodCreateUser.CBRANCHCODE);
            string vMessage = SaveRecord("Users", "CLOGINNAME", vmodCreateUser, vmodCreateUser.Action, "CUSERNAME");
            // The user row is saved first, then its rights are removed on delete, or the menu
            // rights are saved on add or modify when a menu is given.
            if (vmodCreateUser.Action == Model.Settings.Action.Delete)
                ExecuteNonQuery("DELETE FROM UserRights WHERE CLOGINNAME = ?", vmodCreateUser.CLOGINNAME);
            else if (vmodMenu != null)
            {
                // The menu's login is overwritten with the user's, so rights are always written
                // for the user just saved.
                vmodMenu.CLOGINNAME = vmodCreateUser.CLOGINNAME;
                InsertUpdateMenu(vmodMenu);
            }
            return vMessage;
        }

        public string InsertUpdateMenu(modMenu vmodMenu)
        {
            // InsertUpdateMenu can also be called on its own, so it checks the user and the menu
            // itself before writing the rights row.
            Require("Users", "CLOGINNAME", vmodMenu.CLOGINNAME);
            if (!Exists("Menu", "CMENUCODE", vmodMenu.CMENUCODE ?? ""))
                throw Refuse("There is no menu " + vmodMenu.CMENUCODE);
            WriteRecord("UserRights", vmodMenu);
            return "Rights of " + vmodMenu.CLOGINNAME + " on " + vmodMenu.CMENUCODE + " saved";
        }

        public modZipClass getMenubyUser(string vusername, bool vIsForProfile)
        {
            // For a profile the join is inner and only menus with a rights row come back;
            // otherwise it is LEFT, so every menu appears and the rights columns are null where
            // the user has none.
            return ZipQuery("SELECT m.CMENUCODE, m.CMENUNAME, m.CPARENTCODE, r.CADD, r.CEDIT, r.CDELETE, r.CVIEW, r.CQUICKLAUNCH FROM Menu m " + (vIsForProfile ? "" : "LEFT ")
                + "JOIN UserRights r ON r.CMENUCODE = m.CMENUCODE AND r.CLOGINNAME = ? ORDER BY m.CPARENTCODE, m.NORDER", vusername);
        }

        public modZipClass getUser()
        {
            return ZipQuery("SELECT CLOGINNAME, CUSERNAME, CBRANCHCODE, CSHOWSIGNATURE, CEMAILID, CMOBILENO FROM Users ORDER BY CLOGINNAME");
        }
    }
}
