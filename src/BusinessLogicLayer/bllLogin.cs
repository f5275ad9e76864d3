/*
 * Checks logins and serves what a session needs: the user's row, company details, the default
 * database location, FTP settings, the menu the user has rights on, and per-user settings.
 * getCheckLogin reports only through its out parameters and error text. The other methods answer
 * tables or throw when the user or company is not found.
 */
using System;
using System.Configuration;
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
            // All out values start at their defaults. The checks below then set vError and, after
            // a correct password, the signature flag.
            vResult = false;
            vExpiryDays = 0;
            vLicensesCount = 0;
            vIsShowSignatureToUser = false;
            // The user is joined by login name alone and the licence by the company's DP ID. So
            // one query tells a missing company (no row) from a missing user (null password); only
            // the first row is read.
            DataTable dt = GetDataTable("SELECT c.CDPID, u.CPASSWORD, u.CSHOWSIGNATURE, l.PLICENSE FROM Company c LEFT JOIN Users u ON u.CLOGINNAME = ? "
                + "LEFT JOIN License l ON l.CDPID = c.CDPID WHERE c.CCOMPANYCODE = ?", _CurrentUser.LoginName, vmodCompany.CCOMPANYCODE);
            if (dt.Rows.Count == 0)
                vError = "Company " + vmodCompany.CCOMPANYCODE + " does not exist";
            else if (dt.Rows[0]["CPASSWORD"] is DBNull)
                vError = "User " + _CurrentUser.LoginName + " does not exist";
            else if (Convert.ToString(dt.Rows[0]["CPASSWORD"]) != _CurrentUser.Password)
                vError = "Wrong password";
            else
            {
                vIsShowSignatureToUser = Convert.ToString(dt.Rows[0]["CSHOWSIGNATURE"]) == "Y";
                // The licence is the maker's signed blob: its format and key are not held here, so none can be verified.
                vError = dt.Rows[0]["PLICENSE"] is DBNull ? "No licence is registered for DP " + dt.Rows[0]["CDPID"] : "The licence of DP " + dt.Rows[0]["CDPID"] + " cannot be verified";
            }
            // Null is answered in every case; the outcome is carried in the out values.
            return null;
        }

        public modZipClass GetAuthenticated()
        {
            DataTable dt = GetDataTable("SELECT CLOGINNAME, CUSERNAME, CBRANCHCODE, CSHOWSIGNATURE FROM Users WHERE CLOGINNAME = ?", _CurrentUser.LoginName);
            if (dt.Rows.Count == 0)
                throw Refuse("User " + _CurrentUser.LoginName + " does not exist");
            return ZipWithSerialization(dt);
        }

        public modZipClass getDefaultDBLocation(modUsers vCurrentUser)
        {
            // NULLIF turns an empty DBFileDirectory into null, so the DefaultDBPath app setting
            // fills it in.
            return ZipQuery("SELECT IFNULL(NULLIF(DBFileDirectory, ''), ?) AS DBFileDirectory, COUTPUTFOLDERPATH, DBServerUserName, DBServerPassword, CDOMAINNAME, isFTPUpload FROM AppConfig",
                ConfigurationManager.AppSettings["DefaultDBPath"]);
        }

        public static modZipClass GetAllMenu(modUsers vCurrentUser)
        {
            // The temporary bllLogin is disposed once the query is done. Rows are grouped by
            // parent code and ordered by NORDER within each group.
            using (bllLogin oLogin = new bllLogin(vCurrentUser))
                return oLogin.ZipQuery("SELECT m.*, r.CADD, r.CEDIT, r.CDELETE, r.CVIEW, r.CQUICKLAUNCH FROM Menu m JOIN UserRights r ON r.CMENUCODE = m.CMENUCODE WHERE r.CLOGINNAME = ? ORDER BY m.CPARENTCODE, m.NORDER",
                    vCurrentUser.LoginName);
        }

        public DataTable getFTPRecords()
        {
            // Rows with an empty path are left out, and so are null paths, since NULL <> '' is not
            // true. The aliases give the column names the caller reads.
            return GetDataTable("SELECT CFTPPATH AS Cftppath, CFTPUSERID AS Cftpuserid, CFTPPWD AS Cftppwd FROM AppConfig WHERE CFTPPATH <> ''");
        }

        public modZipClass GetSelectedCompanyDetails(modCompany voCompany)
        {
            DataTable dt = GetDataTable("SELECT CCOMPANYCODE, CCOMPANYNAME, CDPID FROM Company WHERE CCOMPANYCODE = ?", voCompany.CCOMPANYCODE);
            if (dt.Rows.Count == 0)
                throw Refuse("Company " + voCompany.CCOMPANYCODE + " does not exist");
            return ZipWithSerialization(dt);
        }

        public void UserConfig(modUserConfig vUserConfig)
        {
            // Inserts or updates the settings row keyed by the current login name.
            Upsert("UserConfig", "CLOGINNAME", _CurrentUser.LoginName, vUserConfig);
        }

        public modZipClass getUserConfigDetails()
        {
            return ZipQuery("SELECT * FROM UserConfig WHERE CLOGINNAME = ?", _CurrentUser.LoginName);
        }
    }
}
