using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllBoSignatureScan : bllBase
    {
        public bllBoSignatureScan(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getPendingSigntureClients()
        {
            throw new NotImplementedException();
        }

        public modZipClass getReScanClientDetails(string vClientID)
        {
            throw new NotImplementedException();
        }
    }
}
