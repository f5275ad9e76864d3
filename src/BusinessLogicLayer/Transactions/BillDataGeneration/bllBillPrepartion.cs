using System;
using Model.Settings;
using Model.Transactions.BillDataGeneration;
using Model.User;

namespace BusinessLogicLayer.Transactions.BillDataGeneration
{
    public class bllBillPrepartion : bllBase
    {
        public bllBillPrepartion(modUsers vUser)
            : base(vUser)
        {
        }

        public DateTime? GetLastBillDate()
        {
            throw new NotImplementedException();
        }

        public modZipClass getBillDateValidity(DateTime vBillDate)
        {
            throw new NotImplementedException();
        }

        public string GetCheckExistingBill(DateTime vBillDate)
        {
            throw new NotImplementedException();
        }

        public modZipClass GetBillPreparationDetails(BillPreparationParam vBillPreparationParam, out string vReturnMessage)
        {
            throw new NotImplementedException();
        }

        public modZipClass GetObligationBillDetails(BillPreparationParam vBillPreparationParam, out string vReturnMessage)
        {
            throw new NotImplementedException();
        }

        public modZipClass GetMissingTranDates(DateTime vStartDate, DateTime vEndDate)
        {
            throw new NotImplementedException();
        }

        public modZipClass GetMissingClosingRate(DateTime vStartDate, DateTime vToDate)
        {
            throw new NotImplementedException();
        }

        public string SetMissingClosingRate(string vFileName)
        {
            throw new NotImplementedException();
        }
    }
}
