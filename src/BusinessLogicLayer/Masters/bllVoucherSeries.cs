using System;
using Model.Masters;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllVoucherSeries : bllBase
    {
        public bllVoucherSeries(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetVoucherSeries()
        {
            throw new NotImplementedException();
        }

        public string ConfigurationVoucherSeries(modVoucherSeries vmodVoucherSeries)
        {
            throw new NotImplementedException();
        }
    }
}
