/*
 * Changes the signed-in user's password, but only if the stored row still has the password the
 * user signed in with.
 */
using System;
using Model.User;

namespace BusinessLogicLayer.Utility
{
    public class bllChangePassword : bllBase
    {
        public bllChangePassword(modUsers vUser)
            : base(vUser)
        {
        }

        public void ChangePassword(string vpassword)
        {
            if (string.IsNullOrWhiteSpace(vpassword))
                throw Refuse("The new password is empty");
            // Matching on the old password as well as the login makes a stale or wrong current
            // password update no row, and zero rows is turned into a refusal.
            if (ExecuteNonQuery("UPDATE Users SET CPASSWORD = ? WHERE CLOGINNAME = ? AND CPASSWORD = ?", vpassword, _CurrentUser.LoginName, _CurrentUser.Password) == 0)
                throw Refuse("The current password of " + _CurrentUser.LoginName + " is wrong");
        }
    }
}
