using System;
using Model.MISReports.Register;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports.Register
{
    public class bllSELVOTECImplementation : bllBase
    {
        public bllSELVOTECImplementation(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getSELVOTECImplementation(modSELVOTECImplementationParam vmodSELVOTECImplementationParam)
        {
            throw new NotImplementedException();
        }
    }
}
