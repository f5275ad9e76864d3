/*
 * Lists users by login prefix, and the menu rights of one user or of every user.
 */
using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Utility
{
    public class bllUserRightsDetails : bllBase
    {
        public bllUserRightsDetails(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getUserList(UserRightsDetailsParam vmUserRightsDetailsParam)
        {
            // The login is a prefix: "ab" matches every login starting with ab, and an empty or
            // null login matches every user.
            return ZipQuery("SELECT CLOGINNAME, CUSERNAME, CBRANCHCODE FROM Users WHERE CLOGINNAME LIKE ? ORDER BY CLOGINNAME", vmUserRightsDetailsParam.CLOGINNAME + "%");
        }

        public modZipClass getUserRightsDetails(UserRightsDetailsParam vmUserRightsDetailsParam)
        {
            // A null or empty login matches every user's rights, ordered by login, then parent
            // menu and menu order.
            return ZipQuery("SELECT r.CLOGINNAME, m.CMENUNAME, r.CMENUCODE, r.CADD, r.CEDIT, r.CDELETE, r.CVIEW FROM UserRights r JOIN Menu m ON m.CMENUCODE = r.CMENUCODE "
                + "WHERE IFNULL(?, '') IN ('', r.CLOGINNAME) ORDER BY r.CLOGINNAME, m.CPARENTCODE, m.NORDER", vmUserRightsDetailsParam.CLOGINNAME);
        }
    }
}
