using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllActiveInactiveISINHolder : bllBase
    {
        public bllActiveInactiveISINHolder(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getActiveInActiveISINHolderDetails(modActiceInactiveISINHolder vmodActiveInActiveISINHolderParam)
        {
            throw new NotImplementedException();
        }
    }
}
