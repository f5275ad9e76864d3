using System;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllClientSpecificCharges : bllBase
    {
        public bllClientSpecificCharges(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetClientSpecificCharges()
        {
            throw new NotImplementedException();
        }

        public modZipClass SetClientSpecificCharges(modClientSpecificCharges vmodClientSpecificCharges)
        {
            throw new NotImplementedException();
        }

        public modZipClass getFeesMainCode()
        {
            throw new NotImplementedException();
        }

        public modZipClass getFeesCode()
        {
            throw new NotImplementedException();
        }
    }
}
