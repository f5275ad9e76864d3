using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllCourierDetails : bllBase
    {
        public bllCourierDetails(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getCourierDetails(modCourierDetailsParam vmodCourierDetailsParam)
        {
            throw new NotImplementedException();
        }

        public modZipClass getCourierDetailsReport(modCourierReportDetails vmodCourierDetailsParam)
        {
            throw new NotImplementedException();
        }

        public modZipClass getCourierDocument(modCourierDetailsParam vmodCourierDetailsParam)
        {
            throw new NotImplementedException();
        }

        public modZipClass getPODStatus()
        {
            throw new NotImplementedException();
        }

        public string setCourierDetails(modCourierDetailsParam vParam)
        {
            throw new NotImplementedException();
        }
    }
}
