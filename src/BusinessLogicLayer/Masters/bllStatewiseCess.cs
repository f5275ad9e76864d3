using System;
using Model.Masters;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllStatewiseCess : bllBase
    {
        public bllStatewiseCess(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getStatewiseCessDetails()
        {
            throw new NotImplementedException();
        }

        public string SaveStatewiseCessDetails(modStatewiseCess vmodStatewiseCess)
        {
            throw new NotImplementedException();
        }
    }
}
