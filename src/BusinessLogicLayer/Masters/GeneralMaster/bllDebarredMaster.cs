/*
 * Lists the Debarred table and saves an entry through SaveRecord, keyed on CPAN, with the model's
 * own Action and the CNAME column.
 */
using System;
using Model.Masters.GeneralMaster;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.GeneralMaster
{
    public class bllDebarredMaster : bllBase
    {
        public bllDebarredMaster(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetdebarredMaster()
        {
            return ZipQuery("SELECT * FROM Debarred");
        }

        public string ConfigurationDebaredMaster(modDebarredMaster vobjdebarredMaster)
        {
            return SaveRecord("Debarred", "CPAN", vobjdebarredMaster, vobjdebarredMaster.Action, "CNAME");
        }
    }
}
