using System;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllSpecificDpClientCharges : bllBase
    {
        public bllSpecificDpClientCharges(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetSpecificDpClientCharges()
        {
            throw new NotImplementedException();
        }

        public modZipClass SetSpecificDpClientCharges(modSpecificDpClientCharges vSpecificDpClientCharges)
        {
            throw new NotImplementedException();
        }
    }
}
