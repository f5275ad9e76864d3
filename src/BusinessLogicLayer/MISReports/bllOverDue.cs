using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllOverDue : bllBase
    {
        public bllOverDue(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getOverDueReport(modOverDueCriteria vmodOverDueCriteria)
        {
            throw new NotImplementedException();
        }
    }
}
