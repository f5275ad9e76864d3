using System;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllCreateCompany : bllBase
    {
        public bllCreateCompany(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getCompanyList()
        {
            throw new NotImplementedException();
        }

        public string InsertCompany(modCreateCompany vmodCompany)
        {
            throw new NotImplementedException();
        }
    }
}
