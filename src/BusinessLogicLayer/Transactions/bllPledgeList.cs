using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllPledgeList : bllPledgeRequest
    {
        public bllPledgeList(modUsers vUser)
            : base(vUser)
        {
        }

        /// <summary>
        /// The pledge instructions of a type that the step named would take, executed on the date, where given, of the DP's accounts (a BOID starts with its DP ID);
        /// one exported in a batch is not taken back to Entered.
        /// </summary>
        public modZipClass getPledgeList(string vInstructionAction, DateTime? vdate, Pledge vPledgeType, string vCurrDPID)
        {
            return ZipQuery("SELECT i.*, c.CCLIENTNAME FROM Instruction i JOIN ClientMaster c ON c.CCLIENTBOID = i.CCLIENTBOID WHERE i.NINSTRUCTIONTYPE = ? AND i.CSTATUS = ? AND (? <> 'Entered' OR i.NBATCHNO IS NULL) "
                + "AND (? IS NULL OR date(i.DEXECUTIONDATE) = date(?)) AND i.CCLIENTBOID LIKE IFNULL(?, '') || '%' ORDER BY i.NINSTRUCTIONID", (int)vPledgeType, Step(vInstructionAction)[0], Step(vInstructionAction)[1], vdate, vdate, vCurrDPID);
        }

        public modZipClass getPledgeDate(modUsers vCurrentUser)
        {
            return ZipQuery("SELECT DISTINCT DEXECUTIONDATE FROM Instruction WHERE " + PledgeTypes + " AND CSTATUS = 'Entered' ORDER BY DEXECUTIONDATE");
        }

        public string GetVerifyPledgeResult(string vfilename, string vtag, Pledge vPledgeType)
        {
            return TakeStep(vtag, ReadUpload(vfilename), vPledgeType);
        }

        public modZipClass getPledgeRejectList(DateTime vEntryDate)
        {
            return ZipQuery("SELECT i.*, r.CREJECTIONREASON FROM Instruction i LEFT JOIN Rejection r ON r.CREJECTIONCODE = i.CREJECTIONCODE WHERE i." + PledgeTypes
                + " AND i.CSTATUS = 'Rejected' AND i.DENTRYDATE >= ? AND i.DENTRYDATE < ?", vEntryDate.Date, vEntryDate.Date.AddDays(1));
        }

        /// <summary>
        /// Rejects the pledge instructions of an uploaded file (Reject: entered ones; Return: verified ones the depository sent back), each line an id and a rejection code.
        /// </summary>
        public string SavePledgeReject(string vAction, string vFilename)
        {
            return TakeStep(vAction, ReadUpload(vFilename), null);
        }
    }
}
