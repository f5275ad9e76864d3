/*
 * Lists the AccountGroup table and saves a group through SaveRecord, keyed on CGROUPCODE, with the
 * model's own Action and the CGROUPNAME column.
 */
using System;
using Model.Masters.GeneralMaster;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.GeneralMaster
{
    public class bllGroupMaster : bllBase
    {
        public bllGroupMaster(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetGroupMaster()
        {
            return ZipQuery("SELECT * FROM AccountGroup");
        }

        public string ConfigurationGroupMaster(modGroupMaster vobjGroupMaster)
        {
            return SaveRecord("AccountGroup", "CGROUPCODE", vobjGroupMaster, vobjGroupMaster.Action, "CGROUPNAME");
        }
    }
}
