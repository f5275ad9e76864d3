using System;
using Model.Masters.Slipbook;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.Slipbook
{
    public class bllVerifySlipBook : bllBase
    {
        public bllVerifySlipBook(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getVerifyBooks(DateTime vFromDate, DateTime vToDate)
        {
            throw new NotImplementedException();
        }

        public string SaveVerifyBook(modVerifySlipBook vmodVerifySlipBook)
        {
            throw new NotImplementedException();
        }
    }
}
