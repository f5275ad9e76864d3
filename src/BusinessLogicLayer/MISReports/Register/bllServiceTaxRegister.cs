using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports.Register
{
    public class bllServiceTaxRegister : bllBase
    {
        public bllServiceTaxRegister(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getServiceTaxRegister(DateTime vFromDate, DateTime vToDate, string vIsSummaryDetailRegister1, bool vIsFile)
        {
            throw new NotImplementedException();
        }
    }
}
