/*
 * Lists unused DIS slips with their account's name, ordered by account and then by slip number.
 */
using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllDisIssuance : bllBase
    {
        public bllDisIssuance(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getUnUsedSlip(string vDISFormat1, string vFromClientCode, string vToClientCode, string vValue, string vValue2, string vValue3)
        {
            // The criteria go to Report as an anonymous object with CDISFORMAT, CFROMBOID and
            // CTOBOID, and no date column is passed. The inner JOIN drops slips that have no
            // account.
            return Report("SELECT d.*, c.CCLIENTNAME FROM SlipDetail d JOIN ClientMaster c ON c.CCLIENTBOID = d.CCLIENTBOID WHERE d.CSTATUS = 'Unused'", null,
                new { CDISFORMAT = vDISFormat1, CFROMBOID = vFromClientCode, CTOBOID = vToClientCode }, "{0} ORDER BY CCLIENTBOID, NSLIPNO");
        }
    }
}
