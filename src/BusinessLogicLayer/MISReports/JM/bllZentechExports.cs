using System;
using Model.MISReports.JM;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports.JM
{
    public class bllZentechExports : bllBase
    {
        public bllZentechExports(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getZentechExports(modZentechExportsPara vVmodZentechExportsPara)
        {
            throw new NotImplementedException();
        }
    }
}
