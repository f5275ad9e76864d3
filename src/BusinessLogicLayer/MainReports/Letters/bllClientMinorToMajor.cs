using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MainReports.Letters
{
    public class bllClientMinorToMajor : bllBase
    {
        public bllClientMinorToMajor(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getClientMinorToMajorDetails(modClientMinorToMajorparam vmodClientMinorToMajorParam)
        {
            throw new NotImplementedException();
        }
    }
}
