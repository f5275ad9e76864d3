using System;
using Model.Masters.GeneralMaster;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.GeneralMaster
{
    public class bllPledgeePreference : bllBase
    {
        public bllPledgeePreference(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetPledgeePreference()
        {
            throw new NotImplementedException();
        }

        public string ConfigPledgeePreference(modPledgeePreference vobjPledgeePreference)
        {
            throw new NotImplementedException();
        }
    }
}
