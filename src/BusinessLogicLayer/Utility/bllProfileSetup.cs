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
            throw new NotImplementedException();
        }

        public string SaveProfileSetup(modProfileSetup vmodProfileSetup)
        {
            throw new NotImplementedException();
        }
    }
}
