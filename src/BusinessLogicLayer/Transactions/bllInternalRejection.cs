using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllInternalRejection : bllBase
    {
        public bllInternalRejection(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getRejctionSerialDetail(long? vSlipno, string vtag)
        {
            throw new NotImplementedException();
        }

        public modZipClass getRejectionDetail(long? vSLIPNO, string vtag)
        {
            throw new NotImplementedException();
        }

        public string SaveInternalRejection(modInternalRejection vmodInternalRejection)
        {
            throw new NotImplementedException();
        }

        public modZipClass getSearchDetails(DateTime vStartDate, DateTime vEndDate, string vBooktype)
        {
            throw new NotImplementedException();
        }
    }
}
