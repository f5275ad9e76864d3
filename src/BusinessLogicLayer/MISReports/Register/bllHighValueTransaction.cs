using System;
using Model.MISReports.Register;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports.Register
{
    public class bllHighValueTransaction : bllBase
    {
        public bllHighValueTransaction(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getHighValueTxnReport(modHighValueTxnCriteria vmodHighValueTxnCriteria1)
        {
            throw new NotImplementedException();
        }
    }
}
