using System;
using System.Data;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer
{
    public class bllLogin : bllBase
    {
        public bllLogin(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getCheckLogin(modCompany vmodCompany, modUserComputerDetails vmmod, out bool vResult, out string vError, out int vExpiryDays, out bool vIsShowSignatureToUser, out int vLicensesCount)
        {
            throw new NotImplementedException();
        }

        public modZipClass GetAuthenticated()
        {
            throw new NotImplementedException();
        }

        public modZipClass getDefaultDBLocation(modUsers vCurrentUser)
        {
            throw new NotImplementedException();
        }

        public static modZipClass GetAllMenu(modUsers vCurrentUser)
        {
            throw new NotImplementedException();
        }

        public DataTable getFTPRecords()
        {
            throw new NotImplementedException();
        }

        public modZipClass GetSelectedCompanyDetails(modCompany voCompany)
        {
            throw new NotImplementedException();
        }

        public void UserConfig(modUserConfig vUserConfig)
        {
            throw new NotImplementedException();
        }

        public modZipClass getUserConfigDetails()
        {
            throw new NotImplementedException();
        }
    }
}
