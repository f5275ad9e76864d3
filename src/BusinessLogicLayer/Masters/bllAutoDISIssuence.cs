using System;
using Model;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllAutoDISIssuence : bllBase
    {
        public bllAutoDISIssuence(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getLeavesDetails(string vSlipBookTag)
        {
            throw new NotImplementedException();
        }

        public modZipClass getBookDetails(int vLeaves, string vSlipBookTag)
        {
            throw new NotImplementedException();
        }

        public modZipClass getNewAccounts(DateTime vOpeningdt)
        {
            throw new NotImplementedException();
        }

        public string SaveAutoDISIssuence(ListContainer vListContainer)
        {
            throw new NotImplementedException();
        }
    }
}
