using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllNRITransactionsBuySellStatistics : bllBase
    {
        public bllNRITransactionsBuySellStatistics(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass NRITransactionsBuySellStatistics(modNRITransactionsBuySellStatisticsParam vModNRITransactionsBuySellStatisticsParam)
        {
            throw new NotImplementedException();
        }
    }
}
