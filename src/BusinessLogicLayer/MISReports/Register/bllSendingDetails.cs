/*
 * Reports on the message log in two ways: counts per channel, and the messages of a period with
 * each account's name and branch.
 */
using System;
using Model.MISReports.Register;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports.Register
{
    public class bllSendingDetails : bllBase
    {
        public bllSendingDetails(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getFileType()
        {
            // This counts the whole log, with no period or criteria.
            return ZipQuery("SELECT CCHANNEL, COUNT(*) AS NMESSAGES FROM MessageLog GROUP BY CCHANNEL ORDER BY CCHANNEL");
        }

        public modZipClass getSendingDetails(modMISSendingDetails vmodparam)
        {
            // The LEFT JOIN keeps messages whose account is not in ClientMaster. DSENTDATE is both
            // the date column and the sort key.
            return Report("SELECT m.*, c.CCLIENTNAME, c.CBRANCHCODE FROM MessageLog m LEFT JOIN ClientMaster c ON c.CCLIENTBOID = m.CCLIENTBOID", "DSENTDATE", vmodparam, "{0} ORDER BY DSENTDATE");
        }
    }
}
