using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllMarginPledgeInstReport : bllBase
    {
        public bllMarginPledgeInstReport(modUsers vUser)
            : base(vUser)
        {
        }

        // Pledges, unpledges and invocations made for a clearing member's margin (CCMBPID).
        private const string MarginPledges = InstructionRows + " WHERE i.NINSTRUCTIONTYPE IN (9, 10, 11) AND i.CCMBPID IS NOT NULL";

        public modZipClass getMarginPledgeRpt(modMarginPledgeRptParam vparam)
        {
            return Report(MarginPledges, "DEXECUTIONDATE", vparam, "{0} ORDER BY DEXECUTIONDATE, NINSTRUCTIONID");
        }

        public modZipClass getUniqueTransIDDetails(int vuniqID)
        {
            // The instruction and those that close or invoke it.
            return ZipQuery(InstructionRows + " WHERE i.NINSTRUCTIONID = ? OR i.NREFINSTRUCTIONID = ? ORDER BY i.NINSTRUCTIONID", vuniqID, vuniqID);
        }
    }
}
