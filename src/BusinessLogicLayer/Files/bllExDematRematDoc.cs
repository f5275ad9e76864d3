using System;
using Model.MISReports.Register;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Files
{
    public class bllExDematRematDoc : bllBase
    {
        public bllExDematRematDoc(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getDematRematDocRegRpt(modExDematRematDocStatusParam vmodparam)
        {
            return Report(MISReports.bllDematAgeingAnalysis.RequestRows, "DEXECUTIONDATE", vmodparam, "{0} ORDER BY DEXECUTIONDATE, NINSTRUCTIONID", DateTime.Today);
        }

        public string getExDematRemat()
        {
            throw new NotImplementedException();
        }
    }
}
