using System;
using Model.Masters.SetupAccounts;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.SetupAccounts
{
    public class bllChangeFeesCode : bllBase
    {
        public bllChangeFeesCode(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getChargeCodes()
        {
            throw new NotImplementedException();
        }

        public string SaveChangeFeesCode(ChangeFeesCodeEntity vmodChangeFeesCodeEntity)
        {
            throw new NotImplementedException();
        }
    }
}
