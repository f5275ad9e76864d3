using System;
using Model.User;

namespace BusinessLogicLayer.Utility
{
    public class bllLicenseApp : bllBase
    {
        public bllLicenseApp(modUsers vUser)
            : base(vUser)
        {
        }

        public int UpdateLicense(string vDPID, byte[] vlicBLOB)
        {
            throw new NotImplementedException();
        }
    }
}
