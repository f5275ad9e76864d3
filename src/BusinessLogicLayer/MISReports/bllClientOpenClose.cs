using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllClientOpenClose : bllBase
    {
        public bllClientOpenClose(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getClientOpenClose(ClientOpenCloseParam vModel)
        {
            throw new NotImplementedException();
        }
    }
}
