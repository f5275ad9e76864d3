using System;
using Model.Masters;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllStampDutyCharges : bllBase
    {
        public bllStampDutyCharges(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getStampDutyCharges()
        {
            throw new NotImplementedException();
        }

        public string SaveStampDutyCharges(modStampDutyCharges vmodStampDutyCharges)
        {
            throw new NotImplementedException();
        }
    }
}
