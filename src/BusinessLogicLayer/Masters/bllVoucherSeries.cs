/*
 * Lists every voucher series and saves one through SaveRecord keyed on the voucher type, naming
 * the prefix column too.
 */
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
            return ZipQuery("SELECT * FROM VoucherSeries");
        }

        public string ConfigurationVoucherSeries(modVoucherSeries vmodVoucherSeries)
        {
            return SaveRecord("VoucherSeries", "CVOUCHERTYPE", vmodVoucherSeries, vmodVoucherSeries.Action, "CPREFIX");
        }
    }
}
