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
            throw new NotImplementedException();
        }

        public string ConfigurationFamilyMaster(modFamilyMaster vmodFamilyMaster)
        {
            throw new NotImplementedException();
        }
    }
}
