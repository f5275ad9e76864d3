using System;
using System.Collections.Generic;
using Model.Settings;
using Model.Transactions.Remat;
using Model.User;

namespace BusinessLogicLayer.Transactions.Remat
{
    public class bllRematRejectionTrn : bllBase
    {
        public bllRematRejectionTrn(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getRematRejectionDetails(modRematRejectionTrn vRemat)
        {
            throw new NotImplementedException();
        }

        public string SetRematRejection(List<modRematRejectionTrn> vRematRejectionTrnD, object vuserState)
        {
            throw new NotImplementedException();
        }

        public modZipClass getRematSavedDetails()
        {
            throw new NotImplementedException();
        }
    }
}
