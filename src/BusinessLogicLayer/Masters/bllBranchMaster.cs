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
            throw new NotImplementedException();
        }

        public string ConfigurationBranchMaster(modBranch vbranch)
        {
            throw new NotImplementedException();
        }
    }
}
