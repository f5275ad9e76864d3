/*
 * Lists every zonal row and saves a zonal entry through SaveRecord keyed on the zonal code, naming
 * the zonal name column too.
 */
using System;
using Model.Masters;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllZonalMaster : bllBase
    {
        public bllZonalMaster(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetZonalMaster()
        {
            return ZipQuery("SELECT * FROM Zonal");
        }

        public string ConfigurationZonalMaster(modZonalMaster vmodZonalMaster)
        {
            return SaveRecord("Zonal", "CZONALCODE", vmodZonalMaster, vmodZonalMaster.Action, "CZONALNAME");
        }
    }
}
