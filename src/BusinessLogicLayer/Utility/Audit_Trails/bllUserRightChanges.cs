using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Utility.Audit_Trails
{
    public class bllUserRightChanges : bllBase
    {
        public bllUserRightChanges(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getAllUsers()
        {
            throw new NotImplementedException();
        }

        public modZipClass getUserRightsChangesDetails(modUserRightChanges vmodUserRightChanges, bool vEntireUser)
        {
            throw new NotImplementedException();
        }
    }
}
