/*
 * Lists pledgee preferences from the lowest NPRIORITY up, and saves one through SaveRecord. The
 * save is keyed on CPLEDGEEBOID and passes the model's Action and the CPLEDGEENAME column.
 */
using System;
using Model.Masters.GeneralMaster;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.GeneralMaster
{
    public class bllPledgeePreference : bllBase
    {
        public bllPledgeePreference(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetPledgeePreference()
        {
            return ZipQuery("SELECT * FROM PledgeePreference ORDER BY NPRIORITY");
        }

        public string ConfigPledgeePreference(modPledgeePreference vobjPledgeePreference)
        {
            return SaveRecord("PledgeePreference", "CPLEDGEEBOID", vobjPledgeePreference, vobjPledgeePreference.Action, "CPLEDGEENAME");
        }
    }
}
