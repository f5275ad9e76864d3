using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllFreezeUnFreezeInstRpt : bllBase
    {
        public bllFreezeUnFreezeInstRpt(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getFrUFInstDetails(modFrezUnFrzeInstRptParam vparam)
        {
            throw new NotImplementedException();
        }
    }
}
