/*
 * Reports instructions of types 9, 10 and 11, the same types the pledge out file reads. Rows are
 * dated by DEXECUTIONDATE and sorted by it, then by NINSTRUCTIONID.
 */
using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllPledgeReport : bllBase
    {
        public bllPledgeReport(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getPledgeData(modpledgeReport vpledgeReport)
        {
            return Report(InstructionRows + " WHERE i.NINSTRUCTIONTYPE IN (9, 10, 11)", "DEXECUTIONDATE", vpledgeReport, "{0} ORDER BY DEXECUTIONDATE, NINSTRUCTIONID");
        }
    }
}
