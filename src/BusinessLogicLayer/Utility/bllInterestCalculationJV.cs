using System;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllInterestCalculationJV : bllBase
    {
        public bllInterestCalculationJV(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getJournalVoucher()
        {
            throw new NotImplementedException();
        }

        public modZipClass saveIntrest(modInterestCalculationJV vmodInterest)
        {
            throw new NotImplementedException();
        }
    }
}
