using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllExceptionalReport : bllBase
    {
        public bllExceptionalReport(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getExceptionalReport(modExceptionalCriteria vmodExceptionalCriteria1)
        {
            throw new NotImplementedException();
        }
    }
}
