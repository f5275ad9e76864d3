/*
 * Lists the ISINs excluded from rates, with their names, and saves one keyed on CISINCODE. Before
 * the save, Require checks the code against the ISIN table.
 */
using System;
using Model.Masters.GeneralMaster;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.GeneralMaster
{
    public class bllISINRateExclude : bllBase
    {
        public bllISINRateExclude(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetISINRateExclude()
        {
            // The LEFT JOIN keeps an excluded code that has no ISIN row, showing a null name.
            return ZipQuery("SELECT e.*, i.CISINNAME FROM ISINRateExclude e LEFT JOIN ISIN i ON i.CISINCODE = e.CISINCODE");
        }

        public string ConfigurISINRate(modISINRateExclude voISINRateExcludeParam)
        {
            Require("ISIN", "CISINCODE", voISINRateExcludeParam.CISINCODE);
            return SaveRecord("ISINRateExclude", "CISINCODE", voISINRateExcludeParam, voISINRateExcludeParam.Action);
        }
    }
}
