using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllDigitalInstructionsImportDetails : bllBase
    {
        public bllDigitalInstructionsImportDetails(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getDigitalInstructionImportDetails(modDigitalInstructionsImportDetails vmodimportInstructions)
        {
            throw new NotImplementedException();
        }
    }
}
