using System;
using Model.Masters.GeneralMaster;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.GeneralMaster
{
    public class bllISINRateExclude : bllBase
    {
        public bllISINRateExclude(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetISINRateExclude()
        {
            throw new NotImplementedException();
        }

        public string ConfigurISINRate(modISINRateExclude voISINRateExcludeParam)
        {
            throw new NotImplementedException();
        }
    }
}
