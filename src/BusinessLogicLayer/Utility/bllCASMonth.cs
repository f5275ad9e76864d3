using System;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllCASMonth : bllBase
    {
        public bllCASMonth(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getCASMonth(modCASMonthComboParam vParam)
        {
            throw new NotImplementedException();
        }
    }
}
