using System;
using Model.Settings;
using Model.Transactions.Demat;
using Model.User;

namespace BusinessLogicLayer.Transactions.Demat
{
    public class bllDematVerifyUnverifyReject : bllBase
    {
        public bllDematVerifyUnverifyReject(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getDematApprovalDetails(string vDpStatus, DateTime vEntryDate, FormType vReport)
        {
            throw new NotImplementedException();
        }

        public string SetDematApproval(DateTime vDispatchDate, string vFileName, FormType vReport)
        {
            throw new NotImplementedException();
        }
    }
}
