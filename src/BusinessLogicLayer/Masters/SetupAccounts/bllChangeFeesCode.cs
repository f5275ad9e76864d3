/*
 * Moves every account on one fees code, optionally within one branch, to another fees code that
 * must exist, and reports how many accounts moved.
 */
using System;
using System.Data;
using Model.Masters.SetupAccounts;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.SetupAccounts
{
    public class bllChangeFeesCode : bllBase
    {
        public bllChangeFeesCode(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getChargeCodes()
        {
            return FeesCodes();
        }

        public string SaveChangeFeesCode(ChangeFeesCodeEntity vmodChangeFeesCodeEntity)
        {
            if (!Exists("FeesCode", "CFEESCODE", vmodChangeFeesCodeEntity.CTOFEESCODE ?? ""))
                throw Refuse("Fees code " + vmodChangeFeesCodeEntity.CTOFEESCODE + " does not exist");
            // A null or empty branch code matches all branches. The accounts are read first and
            // then updated one by one, so the count reported is the number read; no match gives '0
            // accounts moved'.
            DataRow[] vAccounts = GetDataTable("SELECT CCLIENTBOID FROM ClientMaster WHERE CFEESCODE = ? AND IFNULL(?, '') IN ('', CBRANCHCODE)", vmodChangeFeesCodeEntity.CFROMFEESCODE, vmodChangeFeesCodeEntity.CBRANCHCODE).Select();
            foreach (DataRow dr in vAccounts)
                WriteRecord("ClientMaster", new { CFEESCODE = vmodChangeFeesCodeEntity.CTOFEESCODE }, "CCLIENTBOID = ?", dr[0]);
            return vAccounts.Length + " accounts moved from fees code " + vmodChangeFeesCodeEntity.CFROMFEESCODE + " to " + vmodChangeFeesCodeEntity.CTOFEESCODE;
        }
    }
}
