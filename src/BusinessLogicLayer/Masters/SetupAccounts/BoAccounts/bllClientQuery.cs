using System;
using System.Collections.Generic;
using Model.Masters.SetupAccounts.BoAccounts;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.SetupAccounts.BoAccounts
{
    public class bllClientQuery : bllBase
    {
        public bllClientQuery(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getFieldName()
        {
            throw new NotImplementedException();
        }

        public string UpdateFieldCQ(List<modClientQuery> vmyList)
        {
            throw new NotImplementedException();
        }

        public modZipClass getFilteredData(modClientQueryparam vlstParams)
        {
            throw new NotImplementedException();
        }

        public modZipClass getClientListData(modClientQueryparam vlstParams)
        {
            throw new NotImplementedException();
        }
    }
}
