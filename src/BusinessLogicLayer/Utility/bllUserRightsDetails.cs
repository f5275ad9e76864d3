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
            throw new NotImplementedException();
        }

        public modZipClass getUserRightsDetails(UserRightsDetailsParam vmUserRightsDetailsParam)
        {
            throw new NotImplementedException();
        }
    }
}
