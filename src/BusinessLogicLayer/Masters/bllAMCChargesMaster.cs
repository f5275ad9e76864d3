/*
 * Reads and saves AMC charge codes with their amounts.
 */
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
            return ZipQuery("SELECT * FROM AMCCharges WHERE CAMCCODE = ?", vAMCMainCodeModal);
        }

        public modZipClass getAMCFeesDescription()
        {
            return ZipQuery("SELECT CAMCCODE, CAMCDESCRIPTION FROM AMCCharges");
        }

        public string SaveAMCCharges(modAMCChargeMaster vmodAMCChargeMaster)
        {
            // A negative amount is refused and zero is allowed.
            if (string.IsNullOrWhiteSpace(vmodAMCChargeMaster.CAMCCODE) || !(vmodAMCChargeMaster.NAMOUNT >= 0))
                throw Refuse("An AMC code and its amount are required");
            WriteRecord("AMCCharges", vmodAMCChargeMaster);
            return "AMC code " + vmodAMCChargeMaster.CAMCCODE + " saved";
        }
    }
}
