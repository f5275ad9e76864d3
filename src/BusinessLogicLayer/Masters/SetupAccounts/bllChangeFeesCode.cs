using System;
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
            int vCount = ExecuteNonQuery("UPDATE ClientMaster SET CFEESCODE = ? WHERE CFEESCODE = ? AND IFNULL(?, '') IN ('', CBRANCHCODE)",
                vmodChangeFeesCodeEntity.CTOFEESCODE, vmodChangeFeesCodeEntity.CFROMFEESCODE, vmodChangeFeesCodeEntity.CBRANCHCODE);
            return vCount + " accounts moved from fees code " + vmodChangeFeesCodeEntity.CFROMFEESCODE + " to " + vmodChangeFeesCodeEntity.CTOFEESCODE;
        }
    }
}
