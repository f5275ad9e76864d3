using System;
using Model.Settings;
using Model.User;
using Model.Utility.Addon;

namespace BusinessLogicLayer.Utility.Addon
{
    public class bllPrintLabel : bllBase
    {
        public bllPrintLabel(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getPrintLabelDetails(modPrintLabelParam vparam)
        {
            throw new NotImplementedException();
        }
    }
}
