using System;
using Model.Settings;
using Model.Transactions.Demat;
using Model.User;

namespace BusinessLogicLayer.Transactions.Remat
{
    public class bllRematVerifyUnverifyReject : bllBase
    {
        public bllRematVerifyUnverifyReject(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getRematDates(string vRematStatus, FormType vReport)
        {
            throw new NotImplementedException();
        }

        public modZipClass getRematApprovalDetails(string vDpStatus, DateTime vEntryDate, FormType vReport)
        {
            throw new NotImplementedException();
        }

        public string SetRematApproval(string vFileName, FormType vReport)
        {
            throw new NotImplementedException();
        }
    }
}
