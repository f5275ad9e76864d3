using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports.ClientStatus
{
    public class bllClientFeesCodeErrorDetails : bllBase
    {
        public bllClientFeesCodeErrorDetails(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getClientFeesCodeErrorDetails()
        {
            throw new NotImplementedException();
        }
    }
}
