using System;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllCCMClientModTransmitDetails : bllBase
    {
        public bllCCMClientModTransmitDetails(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetCCMMasterDetails(modCCMClientModTransmitDetails vlist)
        {
            throw new NotImplementedException();
        }
    }
}
