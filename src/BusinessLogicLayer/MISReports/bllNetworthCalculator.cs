using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllNetworthCalculator : bllBase
    {
        public bllNetworthCalculator(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getNetworthCalculator(NetworthCalculatorparam vNetworthCalculatorParam)
        {
            throw new NotImplementedException();
        }
    }
}
