using System;
using Model.Settings;
using Model.Transactions.Demat;
using Model.Transactions.Remat;
using Model.User;

namespace BusinessLogicLayer.Transactions.Remat
{
    public class bllRematEntry : bllBase
    {
        public bllRematEntry(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getRematDetails(string vDRF, FormType vFormType, string vActn)
        {
            throw new NotImplementedException();
        }

        public string SetRematEntry(modRematEntry vEntry)
        {
            throw new NotImplementedException();
        }
    }
}
