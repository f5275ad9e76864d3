/*
 * Lists account openings and closures in a period, ordered by date and then by account.
 */
using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllClientAcOpenDetails : bllBase
    {
        public bllClientAcOpenDetails(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getClientAcOpenDetails(ClientAcOpenDetilsParam vModel)
        {
            // Reuses bllClientOpenClose.Events, so this report and the open/close counts read the
            // same rows and the same DDATE column.
            return Report(bllClientOpenClose.Events, "DDATE", vModel, "{0} ORDER BY DDATE, CCLIENTBOID");
        }
    }
}
