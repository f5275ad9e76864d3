using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllAutoExportStatus : bllBase
    {
        public bllAutoExportStatus(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getAutoExportStatus(DateTime vFromDate, DateTime vToDate)
        {
            throw new NotImplementedException();
        }
    }
}
