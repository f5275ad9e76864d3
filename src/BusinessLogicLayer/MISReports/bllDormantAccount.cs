using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllDormantAccount : bllBase
    {
        public bllDormantAccount(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getDormantAccount(DormantAccountParam vModel)
        {
            throw new NotImplementedException();
        }
    }
}
