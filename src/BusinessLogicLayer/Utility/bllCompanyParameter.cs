using System;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllCompanyParameter : bllBase
    {
        public bllCompanyParameter(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getCompanyParameter()
        {
            throw new NotImplementedException();
        }

        public string UpdateCompanyParameter(modCompanyParameter vmodCompanyParameter)
        {
            throw new NotImplementedException();
        }
    }
}
