using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MainReports.Letters
{
    public class bllClientNomineeMinortoMajor : bllBase
    {
        public bllClientNomineeMinortoMajor(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getClientNomineeMinorToMajorDetails(modClientNomineeMinorToMajorparam vmodClientNomMinorToMajorParam)
        {
            throw new NotImplementedException();
        }
    }
}
