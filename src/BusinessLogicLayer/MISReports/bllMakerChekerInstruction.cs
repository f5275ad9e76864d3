using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllMakerChekerInstruction : bllBase
    {
        public bllMakerChekerInstruction(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getMakerChekerReportDetails(modMakerChekerReportParam vmodParam)
        {
            throw new NotImplementedException();
        }
    }
}
