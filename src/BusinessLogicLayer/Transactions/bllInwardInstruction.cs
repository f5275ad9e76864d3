using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllInwardInstruction : bllBase
    {
        public bllInwardInstruction(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getSerialDetail(long? vSLIPNO, string vSlipbookTag, Model.Settings.Action vAction, string vPerfix)
        {
            throw new NotImplementedException();
        }

        public modZipClass getSearchDetails(DateTime vStartDate, DateTime vEndDate)
        {
            throw new NotImplementedException();
        }

        public string SaveInwardInstruction(modInwardInstruction vmodInwardInstruction)
        {
            throw new NotImplementedException();
        }
    }
}
