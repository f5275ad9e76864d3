using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllTransactionBreakup : bllBase
    {
        public bllTransactionBreakup(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getTransactionBreakup(TransactionBreakupParam vModel)
        {
            throw new NotImplementedException();
        }

        public modZipClass getTransactionBreakupZoom(TransactionBreakupParam vModel, double vNFEESCODE)
        {
            throw new NotImplementedException();
        }

        public modZipClass getClientWiseBillSummary(modTransactionBreakup vModel)
        {
            throw new NotImplementedException();
        }
    }
}
