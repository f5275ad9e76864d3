using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports.Register
{
    public class bllDISInventoryRegister : bllBase
    {
        public bllDISInventoryRegister(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getDISinventoryReg()
        {
            throw new NotImplementedException();
        }
    }
}
