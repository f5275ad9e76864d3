using System;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllCreateFinancialYear : bllBase
    {
        public bllCreateFinancialYear(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getFinancialList()
        {
            throw new NotImplementedException();
        }

        public string InsertFinancialYear(modCreateFinancialYear vfinancial)
        {
            throw new NotImplementedException();
        }
    }
}
