using System;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllDetailReportZoom : bllBase
    {
        public bllDetailReportZoom(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getDetailReportZoomDetails(string vcboOption, modDetailReport vcurrentrow)
        {
            throw new NotImplementedException();
        }
    }
}
