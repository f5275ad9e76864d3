/*
 * Lists the Narration table and saves a narration through SaveRecord, keyed on CNARRATIONCODE,
 * with the model's own Action and the CNARRATION column.
 */
using System;
using Model.Masters.GeneralMaster;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.GeneralMaster
{
    public class bllNarrationMaster : bllBase
    {
        public bllNarrationMaster(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetNarrationMaster()
        {
            return ZipQuery("SELECT * FROM Narration");
        }

        public string ConfigurationNarrationMaster(modNarrationMaster vmmodNarrationMaster)
        {
            return SaveRecord("Narration", "CNARRATIONCODE", vmmodNarrationMaster, vmmodNarrationMaster.Action, "CNARRATION");
        }
    }
}
