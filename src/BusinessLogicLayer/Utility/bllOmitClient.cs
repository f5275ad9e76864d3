using System;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllOmitClient : bllBase
    {
        public bllOmitClient(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getOmitClient(OmitClientParam vparam)
        {
            throw new NotImplementedException();
        }

        public modZipClass getClientName(OmitClientParam vparam)
        {
            throw new NotImplementedException();
        }

        public string setOmitClient(OmitClientParam vparam)
        {
            throw new NotImplementedException();
        }
    }
}
