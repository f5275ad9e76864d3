using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllGeneralAccounts : bllBase
    {
        public bllGeneralAccounts(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetGeneralAccounts()
        {
            throw new NotImplementedException();
        }

        public string ConfigurationGeneralAccounts(string vEntryCode, string vAccountCode, string vAccountName, string vGroupCode, string vBranchCode, string vGSTNumber, string vLdAccountCode)
        {
            throw new NotImplementedException();
        }
    }
}
