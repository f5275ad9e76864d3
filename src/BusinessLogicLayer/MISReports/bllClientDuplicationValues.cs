using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllClientDuplicationValues : bllBase
    {
        public bllClientDuplicationValues(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getClientDuplicationValuesDetails(modClientDuplicationValues vmodClientDuplicationValuesParam)
        {
            throw new NotImplementedException();
        }

        public modZipClass getClientDuplicationEmailDetails(modClientDuplicationValues vmodClientDuplicationValuesParam)
        {
            throw new NotImplementedException();
        }

        public modZipClass getClientDuplicationPanNoDetails(modClientDuplicationValues vmodClientDuplicationValuesParam)
        {
            throw new NotImplementedException();
        }
    }
}
