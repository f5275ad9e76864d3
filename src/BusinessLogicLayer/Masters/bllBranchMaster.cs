/*
 * Searches branches and saves branch changes, calling Require on the region and zonal codes and
 * refusing to delete a branch that any client row still names.
 */
using System;
using Model.Masters;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllBranchMaster : bllBase
    {
        public bllBranchMaster(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetBranch(int vCurrentRowNo, string vConditionField, string vConditionString, string vCondotionValue)
        {
            return Search("Branch", vCurrentRowNo, vConditionField, vConditionString, vCondotionValue);
        }

        public string ConfigurationBranchMaster(modBranch vbranch)
        {
            Require("Region", "CREGIONCODE", vbranch.CREGIONCODE);
            Require("Zonal", "CZONALCODE", vbranch.CZONALCODE);
            // The client check runs only for a delete; Add and Modify skip it.
            if (vbranch.Action == Model.Settings.Action.Delete && Exists("ClientMaster", "CBRANCHCODE", vbranch.CBRANCHCODE))
                throw Refuse("Branch " + vbranch.CBRANCHCODE + " has clients and cannot be deleted");
            return SaveRecord("Branch", "CBRANCHCODE", vbranch, vbranch.Action, "CBRANCHNAME");
        }
    }
}
