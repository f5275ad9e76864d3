/*
 * Reads and saves the API settings kept in ApiSetting; a blank API address is refused.
 */
using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Utility
{
    public class bllSELVOTECApiSettings : bllBase
    {
        public bllSELVOTECApiSettings(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getSelvotecApiDetails()
        {
            return ZipQuery("SELECT CAPIURL, CAPIKEY, CACTIVE FROM ApiSetting");
        }

        public string SaveSELVOTECApiSetting(modSELVOTECApiSettings vmod)
        {
            if (string.IsNullOrWhiteSpace(vmod.CAPIURL))
                throw Refuse("The API's address is required");
            // The save is an update of the row with NID 1, in which null properties leave their
            // columns unchanged.
            WriteRecord("ApiSetting", vmod, "NID = 1");
            return "API settings saved";
        }
    }
}
