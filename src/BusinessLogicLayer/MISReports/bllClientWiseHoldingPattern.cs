using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllClientWiseHoldingPattern : bllBase
    {
        public bllClientWiseHoldingPattern(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getClientWiseHoldingPattern(modClientWiseHoldingPattern vmodDebitorParam)
        {
            throw new NotImplementedException();
        }

        public modZipClass getHoldingType()
        {
            throw new NotImplementedException();
        }
    }
}
