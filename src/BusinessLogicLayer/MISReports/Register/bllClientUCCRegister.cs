using System;
using Model.MISReports.Register;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports.Register
{
    public class bllClientUCCRegister : bllBase
    {
        public bllClientUCCRegister(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getClientUCCRegister(modClientUCCRegisterParam vmodInstruction)
        {
            throw new NotImplementedException();
        }
    }
}
