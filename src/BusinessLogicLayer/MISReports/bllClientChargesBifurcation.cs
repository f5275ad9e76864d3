using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllClientChargesBifurcation : bllBase
    {
        public bllClientChargesBifurcation(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getClientChargesBifurcation(ClientChargesBifurcationParam vModel)
        {
            throw new NotImplementedException();
        }
    }
}
