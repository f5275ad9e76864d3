using System;
using Model.MISReports.Register;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports.Register
{
    public class bllAccountOpening : bllBase
    {
        public bllAccountOpening(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getAccountOpening(modAccountOpeningChargesParam vmodParam)
        {
            throw new NotImplementedException();
        }
    }
}
