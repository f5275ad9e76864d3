using System;
using Model.Settings;
using Model.Transactions.Demat;
using Model.User;

namespace BusinessLogicLayer.Transactions.Demat
{
    public class bllDematRejection : bllBase
    {
        public bllDematRejection(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getDematRejectionDetails(modDematRejectionReport vDemat)
        {
            throw new NotImplementedException();
        }

        public string SetDematRejection(string vFileName, string vAct)
        {
            throw new NotImplementedException();
        }

        public modZipClass getDematSavedDetails(string vboId, string vDRNNo, string vISINNo)
        {
            throw new NotImplementedException();
        }
    }
}
