using System;
using Model.MISReports.Register;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports.Register
{
    public class bllInwardOutwardreg : bllBase
    {
        public bllInwardOutwardreg(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getInwardOutwardreg(InwardOutwardregParam vInwardOutwardreg)
        {
            // Instructions entered in the period with their status and the batch they went out in.
            return Report(InstructionRows, "DENTRYDATE", vInwardOutwardreg, "{0} ORDER BY DENTRYDATE, NINSTRUCTIONID");
        }
    }
}
