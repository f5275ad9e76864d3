/*
 * Proposes the next batch number as one past the largest FileLog file number, or 1 when the log is
 * empty.
 */
using System;
using Model.User;

namespace BusinessLogicLayer.Files
{
    public class bllUploadCMMarginPledgeBoAcc950 : bllBase
    {
        public bllUploadCMMarginPledgeBoAcc950(modUsers vUser)
            : base(vUser)
        {
        }

        public string getBatchNumber()
        {
            return Convert.ToString(ExecuteScalar("SELECT IFNULL(MAX(NFILENO), 0) + 1 FROM FileLog"));
        }
    }
}
