using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Utility
{
    public class bllPanPOACrossVerification : bllBase
    {
        public bllPanPOACrossVerification(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getDetails(string vdatetype, DateTime vFromDate, DateTime vToDate, string vLDFirmNumber, ReportName vreportName, string vcLDConnectString)
        {
            throw new NotImplementedException();
        }

        public string savePOADetails(string vldFirmNumber, string vFileName)
        {
            throw new NotImplementedException();
        }
    }
}
