using System;
using Model.Masters.GeneralMaster;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.GeneralMaster
{
    public class bllPromotersDefination : bllBase
    {
        public bllPromotersDefination(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetPromotersDefine()
        {
            throw new NotImplementedException();
        }

        public string ConfigPromoterDefine(modPromotersDefination voPromotersDefinationParam)
        {
            throw new NotImplementedException();
        }
    }
}
