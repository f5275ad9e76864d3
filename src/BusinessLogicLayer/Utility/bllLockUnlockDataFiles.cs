using System;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllLockUnlockDataFiles : bllBase
    {
        public bllLockUnlockDataFiles(modUsers vUser)
            : base(vUser)
        {
        }

        public string saveLockUnlockDataFiles(modLockUnlockDataFiles vmodLockUnlockDataFiles)
        {
            throw new NotImplementedException();
        }

        public modZipClass getdates()
        {
            throw new NotImplementedException();
        }
    }
}
