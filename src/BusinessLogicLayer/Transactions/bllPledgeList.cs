using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllPledgeList : bllBase
    {
        public bllPledgeList(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getPledgeList(string vInstructionAction, DateTime? vdate, Pledge vPledgeType, string vCurrDPID)
        {
            throw new NotImplementedException();
        }

        public modZipClass getPledgeDate(modUsers vCurrentUser)
        {
            throw new NotImplementedException();
        }

        public string GetVerifyPledgeResult(string vfilename, string vtag, Pledge vPledgeType)
        {
            throw new NotImplementedException();
        }

        public modZipClass getPledgeRejectList(DateTime vEntryDate)
        {
            throw new NotImplementedException();
        }

        public string SavePledgeReject(string vAction, string vFilename)
        {
            throw new NotImplementedException();
        }
    }
}
