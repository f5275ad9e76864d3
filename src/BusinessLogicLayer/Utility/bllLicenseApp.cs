using System;
using Model.User;

namespace BusinessLogicLayer.Utility
{
    public class bllLicenseApp : bllBase
    {
        public bllLicenseApp(modUsers vUser)
            : base(vUser)
        {
        }

        public int UpdateLicense(string vDPID, byte[] vlicBLOB)
        {
            // The licence is stored as the maker issued it; the login's check reads it.
            if (string.IsNullOrWhiteSpace(vDPID) || vlicBLOB == null || vlicBLOB.Length == 0)
                throw Refuse("A DP id and its licence file are required");
            return ExecuteNonQuery("INSERT OR REPLACE INTO License (CDPID, PLICENSE, DUPDATEDON) VALUES (?, ?, ?)", vDPID, vlicBLOB, DateTime.Now);
        }
    }
}
