using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllDebitorsAgeing : bllBase
    {
        public bllDebitorsAgeing(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getDebitorAgeingClientWise(modDebitorsAgeingParam vmodDebitorParam)
        {
            throw new NotImplementedException();
        }

        public string SaveDebitorsAgeingClientWise(modDebitorsAgeingParam vmodDebitorParam)
        {
            throw new NotImplementedException();
        }
    }
}
