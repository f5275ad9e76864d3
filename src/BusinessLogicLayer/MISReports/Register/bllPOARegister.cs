using System;
using Model.MISReports.Register;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports.Register
{
    public class bllPOARegister : bllBase
    {
        public bllPOARegister(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getPOARegisterDetails(modPOARegisterReportParam vmodPOARegisterReportParam)
        {
            throw new NotImplementedException();
        }
    }
}
