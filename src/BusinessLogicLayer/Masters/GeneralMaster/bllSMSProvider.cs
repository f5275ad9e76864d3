/*
 * Lists SMS providers with SQLite's ROWID shown as NPROVIDERID. A provider is saved through
 * SaveRecord keyed on CPROVIDERNAME, not on that id, with the CURL column.
 */
using System;
using Model.Masters.GeneralMaster;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.GeneralMaster
{
    public class bllSMSProvider : bllBase
    {
        public bllSMSProvider(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getSMSProviderData()
        {
            return ZipQuery("SELECT ROWID AS NPROVIDERID, * FROM SMSProvider");
        }

        public string saveEditDelete(modSMSProvider vmodSMSProvider)
        {
            return SaveRecord("SMSProvider", "CPROVIDERNAME", vmodSMSProvider, vmodSMSProvider.Action, "CURL");
        }
    }
}
