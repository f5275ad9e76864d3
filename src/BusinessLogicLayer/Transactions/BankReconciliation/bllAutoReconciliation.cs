using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions.BankReconciliation
{
    public class bllAutoReconciliation : bllBase
    {
        public bllAutoReconciliation(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getAutoReconciliation(string vAccountcode, string vRecotype)
        {
            throw new NotImplementedException();
        }

        public string SaveReco(modAutoReconciliation vmodParam)
        {
            throw new NotImplementedException();
        }
    }
}
