using System;
using Model.MISReports.Register;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports.Register
{
    public class bllSendingDetails : bllBase
    {
        public bllSendingDetails(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getFileType()
        {
            throw new NotImplementedException();
        }

        public modZipClass getSendingDetails(modMISSendingDetails vmodparam)
        {
            throw new NotImplementedException();
        }
    }
}
