using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllImportedInstructionsDetails : bllBase
    {
        public bllImportedInstructionsDetails(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getImportedInstructionsDetails(modImportedInstructionsDetails vmodimportInstructions)
        {
            throw new NotImplementedException();
        }
    }
}
