/*
 * Lists remat instructions by execution date, then by instruction id.
 */
using System;
using Model.MISReports.Register;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports.Register
{
    public class bllRematRegister : bllBase
    {
        public bllRematRegister(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getRematRegisterDetails(modRematRegisterParam vmodRematRegisterParam)
        {
            // The type is written into the SQL as the integer value of
            // Model.InstructionType.Remat, in a WHERE on the alias i of InstructionRows.
            return Report(InstructionRows + " WHERE i.NINSTRUCTIONTYPE = " + (int)Model.InstructionType.Remat, "DEXECUTIONDATE", vmodRematRegisterParam, "{0} ORDER BY DEXECUTIONDATE, NINSTRUCTIONID");
        }
    }
}
