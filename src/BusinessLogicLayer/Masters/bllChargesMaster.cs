using System;
using Model.Masters;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllChargesMaster : bllBase
    {
        public bllChargesMaster(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getChargesMaster(string vFeesMainCode)
        {
            throw new NotImplementedException();
        }

        public modZipClass getFeesDescription()
        {
            throw new NotImplementedException();
        }

        public string SaveCharges(modChargeMaster vmodChargeMaster)
        {
            throw new NotImplementedException();
        }

        public modZipClass getDefaultChargesMaster()
        {
            throw new NotImplementedException();
        }

        public modZipClass getChargesMasterRpt(modChargeMaster vmodChargeMasterparams)
        {
            throw new NotImplementedException();
        }
    }
}
