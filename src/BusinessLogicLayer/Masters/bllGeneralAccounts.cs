/*
 * Lists general accounts and saves one from separate values, built into an anonymous record that
 * SaveRecord keys on the entry code.
 */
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
            return ZipQuery("SELECT * FROM GeneralAccounts");
        }

        public string ConfigurationGeneralAccounts(string vEntryCode, string vAccountCode, string vAccountName, string vGroupCode, string vBranchCode, string vGSTNumber, string vLdAccountCode)
        {
            // Counts other rows with the same account code. A null entry code is sent as empty, so
            // a new account is compared with every row whose entry code is not empty.
            if (Convert.ToInt64(ExecuteScalar("SELECT COUNT(*) FROM GeneralAccounts WHERE CACCOUNTCODE = ? AND NENTRYCODE <> ?", vAccountCode, vEntryCode ?? "")) > 0)
                throw Refuse("Account code " + vAccountCode + " already exists");
            Require("Branch", "CBRANCHCODE", vBranchCode);
            var vRecord = new { NENTRYCODE = vEntryCode, CACCOUNTCODE = vAccountCode, CACCOUNTNAME = vAccountName, CGROUPCODE = vGroupCode, CBRANCHCODE = vBranchCode, CGSTNUMBER = vGSTNumber, CLDACCOUNTCODE = vLdAccountCode };
            // A null or blank entry code makes the save an Add; any other value makes it a Modify.
            return SaveRecord("GeneralAccounts", "NENTRYCODE", vRecord, string.IsNullOrWhiteSpace(vEntryCode) ? Model.Settings.Action.Add : Model.Settings.Action.Modify, "CACCOUNTCODE", "CACCOUNTNAME");
        }
    }
}
