using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllSlipReconciliation : bllBase
    {
        public bllSlipReconciliation(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getSlipReconciliationDetails(SlipReconciliationParam vmodParam)
        {
            throw new NotImplementedException();
        }

        public modZipClass getSlipReconciliationZoom(SlipReconciliationParam vmodParam)
        {
            throw new NotImplementedException();
        }

        public string SetSlipReconciliation(SlipReconciliationParam vmodParam)
        {
            throw new NotImplementedException();
        }
    }
}
