using System;
using Model.User;

namespace BusinessLogicLayer.MainReports
{
    public class bllReportHelper : bllBase
    {
        public bllReportHelper(modUsers vUser)
            : base(vUser)
        {
        }

        public void getLogo()
        {
            throw new NotImplementedException();
        }
    }
}
