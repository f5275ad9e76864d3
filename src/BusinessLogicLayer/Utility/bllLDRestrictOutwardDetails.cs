using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Utility
{
    public class bllLDRestrictOutwardDetails : bllBase
    {
        public bllLDRestrictOutwardDetails(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getOutwardDetails(string vLDConnectionString)
        {
            throw new NotImplementedException();
        }

        public string SaveOutwardDetails(string vFilename)
        {
            throw new NotImplementedException();
        }
    }
}
