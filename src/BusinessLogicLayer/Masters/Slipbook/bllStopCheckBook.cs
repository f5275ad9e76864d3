using System;
using Model.Masters.Slipbook;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.Slipbook
{
    public class bllStopCheckBook : bllBase
    {
        public bllStopCheckBook(modUsers vUser)
            : base(vUser)
        {
        }

        public string ValidateClient(string vClientCode)
        {
            throw new NotImplementedException();
        }

        public modZipClass getStopBooks(string vClientIDParam)
        {
            throw new NotImplementedException();
        }

        public string SaveStopCheque(modStopCheckBook vmodStopCheckBook)
        {
            throw new NotImplementedException();
        }

        public modZipClass getDISReason()
        {
            throw new NotImplementedException();
        }
    }
}
