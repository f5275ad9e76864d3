/*
 * Remat approval reuses the demat approval's Requests and Approve. It passes no dispatch date, so
 * no document register entry is written.
 */
using System;
using Model;
using Model.Settings;
using Model.Transactions.Demat;
using Model.User;

namespace BusinessLogicLayer.Transactions.Remat
{
    public class bllRematVerifyUnverifyReject : Demat.bllDematVerifyUnverifyReject
    {
        public bllRematVerifyUnverifyReject(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getRematDates(string vRematStatus, FormType vReport)
        {
            // Grouping by day returns one DENTRYDATE per day that has requests in that status and
            // form, ordered by that value.
            return ZipQuery("SELECT DENTRYDATE FROM Instruction WHERE NINSTRUCTIONTYPE = ? AND CSTATUS = ? AND (CISINCODE LIKE 'INF%') = ? GROUP BY date(DENTRYDATE) ORDER BY 1",
                (int)InstructionType.Remat, vRematStatus, (int)vReport);
        }

        public modZipClass getRematApprovalDetails(string vDpStatus, DateTime vEntryDate, FormType vReport)
        {
            return Requests(InstructionType.Remat, vDpStatus, vEntryDate, vReport);
        }

        public string SetRematApproval(string vFileName, FormType vReport)
        {
            return Approve(InstructionType.Remat, vFileName, vReport, null);
        }
    }
}
