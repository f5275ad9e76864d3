/*
 * Lists demat instructions by execution date, then by instruction id.
 */
using System;
using Model.MISReports.Register;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports.Register
{
    public class bllDematRegister : bllBase
    {
        public bllDematRegister(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getdata(DematRegisterparam vDematRegisterParam)
        {
            // The type is written into the SQL as the integer value of
            // Model.InstructionType.Demat. The WHERE refers to the alias i of InstructionRows.
            return Report(InstructionRows + " WHERE i.NINSTRUCTIONTYPE = " + (int)Model.InstructionType.Demat, "DEXECUTIONDATE", vDematRegisterParam, "{0} ORDER BY DEXECUTIONDATE, NINSTRUCTIONID");
        }
    }
}
