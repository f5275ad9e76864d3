using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllPMLAReport : bllBase
    {
        public bllPMLAReport(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getPMLAReport(modPMLAIncomeValueTranParam vVmodPMLAIncomeValueTrans)
        {
            throw new NotImplementedException();
        }
    }
}
