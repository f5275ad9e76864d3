using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllTransactionValuation : bllBase
    {
        public bllTransactionValuation(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getTransactionValuation(TransactionValuationParam vModel)
        {
            throw new NotImplementedException();
        }
    }
}
