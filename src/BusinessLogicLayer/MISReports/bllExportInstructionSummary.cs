using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllExportInstructionSummary : bllBase
    {
        public bllExportInstructionSummary(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getExportInstructionSummary(DateTime vFromDate, DateTime vToDate)
        {
            throw new NotImplementedException();
        }
    }
}
