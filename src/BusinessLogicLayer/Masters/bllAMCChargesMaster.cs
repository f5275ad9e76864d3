using System;
using Model.Masters;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllAMCChargesMaster : bllBase
    {
        public bllAMCChargesMaster(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getAMCChargesMaster(string vAMCMainCodeModal)
        {
            throw new NotImplementedException();
        }

        public modZipClass getAMCFeesDescription()
        {
            throw new NotImplementedException();
        }

        public string SaveAMCCharges(modAMCChargeMaster vmodAMCChargeMaster)
        {
            throw new NotImplementedException();
        }
    }
}
