/*
 * Lists states in name order and saves a state through SaveRecord keyed on the state code, naming
 * the state name column too.
 */
using System;
using Model.Masters;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllStateMaster : bllBase
    {
        public bllStateMaster(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getStateMasterDetails()
        {
            return ZipQuery("SELECT * FROM State ORDER BY CSTATENAME");
        }

        public string SaveStateMasterDetails(modStateMaster vmodStateMaster)
        {
            return SaveRecord("State", "CSTATECODE", vmodStateMaster, vmodStateMaster.Action, "CSTATENAME");
        }
    }
}
