/*
 * Lists every region and saves a region through SaveRecord keyed on the region code, naming the
 * region name column as well.
 */
using System;
using Model.Masters;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllRegionMaster : bllBase
    {
        public bllRegionMaster(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetRegionMaster()
        {
            return ZipQuery("SELECT * FROM Region");
        }

        public string ConfigurationRegionMaster(modRegionMaster vmodRegionMaster)
        {
            return SaveRecord("Region", "CREGIONCODE", vmodRegionMaster, vmodRegionMaster.Action, "CREGIONNAME");
        }
    }
}
