using System;
using Model.MISReports.Register;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports.Register
{
    public class bllInwardReportDetails : bllBase
    {
        public bllInwardReportDetails(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getInwardReportDetails(modInwardInstructionParam vmodInstruction)
        {
            throw new NotImplementedException();
        }
    }
}
