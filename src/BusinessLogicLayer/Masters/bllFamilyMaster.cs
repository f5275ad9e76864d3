/*
 * Searches family rows and saves a family through SaveRecord keyed on the family code.
 */
using System;
using Model.Masters;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllFamilyMaster : bllBase
    {
        public bllFamilyMaster(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetFamily(int vCurrentRowNo, string vConditionField, string vConditionString, string vCondotionValue)
        {
            return Search("Family", vCurrentRowNo, vConditionField, vConditionString, vCondotionValue);
        }

        public string ConfigurationFamilyMaster(modFamilyMaster vmodFamilyMaster)
        {
            // Require on the branch code runs before the save, so its check precedes any write.
            Require("Branch", "CBRANCHCODE", vmodFamilyMaster.CBRANCHCODE);
            return SaveRecord("Family", "CFAMILYCODE", vmodFamilyMaster, vmodFamilyMaster.Action, "CFAMILYNAME");
        }
    }
}
