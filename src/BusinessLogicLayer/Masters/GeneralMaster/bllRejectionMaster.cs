/*
 * Lists the Rejection table and saves a reason through SaveRecord, keyed on CREJECTIONCODE, with
 * the model's own Action and the CREJECTIONREASON column.
 */
using System;
using Model.Masters.GeneralMaster;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.GeneralMaster
{
    public class bllRejectionMaster : bllBase
    {
        public bllRejectionMaster(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetRejectionMaster()
        {
            return ZipQuery("SELECT * FROM Rejection");
        }

        public string ConfigurationRejectionMaster(modRejectionDetails vobjRejectionMaster)
        {
            return SaveRecord("Rejection", "CREJECTIONCODE", vobjRejectionMaster, vobjRejectionMaster.Action, "CREJECTIONREASON");
        }
    }
}
