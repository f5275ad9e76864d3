/*
 * Ages debtors account by account as on a date, passing 30, 60 and 90 days to Ageing, and either
 * returns the table zipped or saves it as CSV.
 */
using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllDebitorsAgeing : bllBase
    {
        public bllDebitorsAgeing(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getDebitorAgeingClientWise(modDebitorsAgeingParam vmodDebitorParam)
        {
            // Passes the same arguments as the save method, so both produce the same table.
            return ZipWithSerialization(Ageing(vmodDebitorParam, vmodDebitorParam.DASONDATE, 30, 60, 90));
        }

        public string SaveDebitorsAgeingClientWise(modDebitorsAgeingParam vmodDebitorParam)
        {
            // Saved as a file for the client to fetch; answers its name.
            return WriteCsv(Ageing(vmodDebitorParam, vmodDebitorParam.DASONDATE, 30, 60, 90));
        }
    }
}
