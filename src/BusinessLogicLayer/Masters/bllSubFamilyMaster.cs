/*
 * Lists subfamilies for a branch and saves a subfamily after calling Require on its family code
 * and then its branch code.
 */
using System;
using Model.Masters;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllSubFamilyMaster : bllBase
    {
        public bllSubFamilyMaster(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetSubFamilyMaster(string vBranchCodeDeSerialization)
        {
            // A null or empty branch code matches every row, so all subfamilies are returned.
            return ZipQuery("SELECT * FROM SubFamily WHERE IFNULL(?, '') IN ('', CBRANCHCODE)", vBranchCodeDeSerialization);
        }

        public string ConfigurationSubFamilyMaster(modSubFamilyMaster vmmod)
        {
            Require("Family", "CFAMILYCODE", vmmod.CFAMILYCODE);
            Require("Branch", "CBRANCHCODE", vmmod.CBRANCHCODE);
            return SaveRecord("SubFamily", "CSUBFAMILYCODE", vmmod, vmmod.Action, "CSUBFAMILYNAME", "CFAMILYCODE");
        }
    }
}
