/*
 * Lists companies and saves one, adding it when its code is new and modifying it when the code
 * already exists.
 */
using System;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllCreateCompany : bllBase
    {
        public bllCreateCompany(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getCompanyList()
        {
            return ZipQuery("SELECT * FROM Company ORDER BY CCOMPANYCODE");
        }

        public string InsertCompany(modCreateCompany vmodCompany)
        {
            // A null code is looked up as an empty string, so it is treated as a new company
            // rather than failing in Exists.
            return SaveRecord("Company", "CCOMPANYCODE", vmodCompany, Exists("Company", "CCOMPANYCODE", vmodCompany.CCOMPANYCODE ?? "") ? Model.Settings.Action.Modify : Model.Settings.Action.Add, "CCOMPANYNAME", "CDPID");
        }
    }
}
