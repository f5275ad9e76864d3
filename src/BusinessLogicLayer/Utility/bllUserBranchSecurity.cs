/*
 * Shows the branches each user is assigned and replaces one user's assignments with a new list.
 */
using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Utility
{
    public class bllUserBranchSecurity : bllBase
    {
        public bllUserBranchSecurity(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getAllBranchUserDetail()
        {
            // The LEFT JOIN keeps users with no branch, as one row each with a null branch code.
            return ZipQuery("SELECT u.CLOGINNAME, u.CUSERNAME, b.CBRANCHCODE FROM Users u LEFT JOIN UserBranch b ON b.CLOGINNAME = u.CLOGINNAME ORDER BY u.CLOGINNAME, b.CBRANCHCODE");
        }

        public modZipClass getAssignedBranch(string vUserName)
        {
            return ZipQuery("SELECT b.CBRANCHCODE, r.CBRANCHNAME FROM UserBranch b JOIN Branch r ON r.CBRANCHCODE = b.CBRANCHCODE WHERE b.CLOGINNAME = ? ORDER BY b.CBRANCHCODE", vUserName);
        }

        public string SaveUserBranchSecurity(modUserBranchSecurity vmodUserBranchSecurity)
        {
            if (!Exists("Users", "CLOGINNAME", vmodUserBranchSecurity.CLOGINNAME ?? ""))
                throw Refuse("User " + vmodUserBranchSecurity.CLOGINNAME + " does not exist");
            // Every code is checked before the old rows are deleted, so an unknown code refuses
            // the save with nothing changed; Require lets a blank code pass.
            vmodUserBranchSecurity.BRANCHCODES.ForEach(vBranch => Require("Branch", "CBRANCHCODE", vBranch));
            // Deleting and then inserting makes the list the user's whole set, so an empty list
            // clears the user's branches.
            ExecuteNonQuery("DELETE FROM UserBranch WHERE CLOGINNAME = ?", vmodUserBranchSecurity.CLOGINNAME);
            vmodUserBranchSecurity.BRANCHCODES.ForEach(vBranch => ExecuteNonQuery("INSERT INTO UserBranch VALUES (?, ?)", vmodUserBranchSecurity.CLOGINNAME, vBranch));
            return vmodUserBranchSecurity.BRANCHCODES.Count + " branches assigned to " + vmodUserBranchSecurity.CLOGINNAME;
        }
    }
}
