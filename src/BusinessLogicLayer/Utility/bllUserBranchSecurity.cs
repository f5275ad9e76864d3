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
            throw new NotImplementedException();
        }

        public modZipClass getAssignedBranch(string vUserName)
        {
            throw new NotImplementedException();
        }

        public string SaveUserBranchSecurity(modUserBranchSecurity vmodUserBranchSecurity)
        {
            throw new NotImplementedException();
        }
    }
}
