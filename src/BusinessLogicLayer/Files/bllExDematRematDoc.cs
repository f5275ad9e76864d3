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
            throw new NotImplementedException();
        }

        public string getExDematRemat()
        {
            throw new NotImplementedException();
        }
    }
}
