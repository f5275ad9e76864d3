using System;
using Model.MISReports.Register;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports.Register
{
    public class bllInwardOutwardreg : bllBase
    {
        public bllInwardOutwardreg(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getInwardOutwardreg(InwardOutwardregParam vInwardOutwardreg)
        {
            throw new NotImplementedException();
        }
    }
}
