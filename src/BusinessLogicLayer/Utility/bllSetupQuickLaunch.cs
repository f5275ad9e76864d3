/*
 * Replaces the current user's quick-launch choices with the list given, inside one savepoint.
 */
using System;
using System.Collections.Generic;
using Model.User;

namespace BusinessLogicLayer.Utility
{
    public class bllSetupQuickLaunch : bllBase
    {
        public bllSetupQuickLaunch(modUsers vUser)
            : base(vUser)
        {
        }

        public string UpdateQuickLaunchOption(List<modMenu> vmQuickLaunchlist)
        {
            return Atomic(() =>
            {
                // Clearing every flag first makes menus left out of the list stop being
                // quick-launch.
                ExecuteNonQuery("UPDATE UserRights SET CQUICKLAUNCH = 'N' WHERE CLOGINNAME = ?", _CurrentUser.LoginName);
                // A menu with no rights row for the user updates zero rows and is refused, which
                // also rolls back the clearing.
                foreach (modMenu vMenu in vmQuickLaunchlist)
                    if (ExecuteNonQuery("UPDATE UserRights SET CQUICKLAUNCH = 'Y' WHERE CLOGINNAME = ? AND CMENUCODE = ?", _CurrentUser.LoginName, vMenu.CMENUCODE) == 0)
                        throw Refuse(_CurrentUser.LoginName + " has no rights on menu " + vMenu.CMENUCODE);
                return vmQuickLaunchlist.Count + " quick launch options saved";
            });
        }
    }
}
