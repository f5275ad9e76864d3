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
            // Checked instructions entered in the period: who made them and who verified or rejected them.
            return Report(InstructionRows + " WHERE i.CVERIFIEDBY IS NOT NULL", "DENTRYDATE", vmodParam,
                "SELECT *, CASE WHEN CENTEREDBY = CVERIFIEDBY THEN 'Y' ELSE 'N' END AS CSAMEUSER FROM ({0}) ORDER BY DENTRYDATE, NINSTRUCTIONID");
        }
    }
}
