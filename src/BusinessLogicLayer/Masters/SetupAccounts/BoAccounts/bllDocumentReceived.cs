using System;
using Model.Masters.SetupAccounts.BoAccounts;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.SetupAccounts.BoAccounts
{
    public class bllDocumentReceived : bllBase
    {
        public bllDocumentReceived(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getDocumentReceived(string vBOID, string vSelectedHolder)
        {
            throw new NotImplementedException();
        }

        public string setDocumentReceived(modDocumentReceived vDocumentReceived)
        {
            throw new NotImplementedException();
        }
    }
}
