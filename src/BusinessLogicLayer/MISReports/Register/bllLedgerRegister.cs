using System;
using Model.MISReports.Register;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports.Register
{
    public class bllLedgerRegister : bllBase
    {
        public bllLedgerRegister(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getLedgerRegister(LedgerRegisterParam vModel)
        {
            throw new NotImplementedException();
        }
    }
}
