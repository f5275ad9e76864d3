using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllManualBillAmendment : bllBase
    {
        public bllManualBillAmendment(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getISINCode()
        {
            throw new NotImplementedException();
        }

        public modZipClass getFiterData(string vCondition, DateTime vFromDate, DateTime vToDate)
        {
            throw new NotImplementedException();
        }

        public modZipClass getBillDetails(modManualBillamendments vmodparam)
        {
            throw new NotImplementedException();
        }

        public string saveManualBillAmendmentDetails(string vfilename, string vCSTONNET)
        {
            throw new NotImplementedException();
        }
    }
}
