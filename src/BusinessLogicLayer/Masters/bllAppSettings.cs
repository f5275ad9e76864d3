/*
 * Reads the application configuration and saves user and SMTP settings into the row with NID = 1.
 */
using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllAppSettings : bllBase
    {
        public bllAppSettings(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getAppSettings()
        {
            return ZipQuery("SELECT * FROM AppConfig");
        }

        public string SetAppConfigdetails(modUsers vmodUsers, modSMTPSettings vmodSMTPSettings)
        {
            // Both writes target the same row, one from each model.
            WriteRecord("AppConfig", vmodUsers, "NID = 1");
            WriteRecord("AppConfig", vmodSMTPSettings, "NID = 1");
            return "Settings saved successfully";
        }
    }
}
