using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.POA
{
    public class bllRTAMasterUDS : bllBase
    {
        public bllRTAMasterUDS(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getRTAMaster(string vCODE, string vSearchFor, DateTime? vfrdate, DateTime? vTodate)
        {
            throw new NotImplementedException();
        }
    }
}
