using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions.BankReconciliation
{
    public class bllManualReconcilation : bllBase
    {
        public bllManualReconcilation(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getBankDetails()
        {
            throw new NotImplementedException();
        }

        public modZipClass getManualRecoDetails(modManualReco vmodParam, out double? vopeningbal, out double? vbankbal)
        {
            throw new NotImplementedException();
        }

        public string saveManualReco(string vFileName)
        {
            throw new NotImplementedException();
        }
    }
}
