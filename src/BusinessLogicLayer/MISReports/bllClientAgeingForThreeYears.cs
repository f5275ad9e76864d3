/*
 * Ages accounts as on a given date, passing 365, 730 and 1095 days to Ageing, which is one, two
 * and three years of 365 days.
 */
using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllClientAgeingForThreeYears : bllBase
    {
        public bllClientAgeingForThreeYears(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getClientAgeingForThreeYears(modClientAgeingForThreeYears vmodClientAgeing)
        {
            // The table that Ageing returns goes straight to ZipWithSerialization.
            return ZipWithSerialization(Ageing(vmodClientAgeing, vmodClientAgeing.DASONDATE, 365, 730, 1095));
        }
    }
}
