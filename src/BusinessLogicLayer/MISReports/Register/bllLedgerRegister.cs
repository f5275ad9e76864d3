/*
 * Lists ledger entries with their account's name and branch, ordered by entry date, then by entry
 * id.
 */
using System;
using Model.MISReports.Register;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports.Register
{
    public class bllLedgerRegister : bllBase
    {
        public bllLedgerRegister(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getLedgerRegister(LedgerRegisterParam vModel)
        {
            // The LEFT JOIN keeps entries whose account is not in ClientMaster, with null name and
            // branch. DENTRYDATE is the date column.
            return Report("SELECT l.*, c.CCLIENTNAME, c.CBRANCHCODE FROM Ledger l LEFT JOIN ClientMaster c ON c.CCLIENTBOID = l.CCLIENTBOID", "DENTRYDATE", vModel, "{0} ORDER BY DENTRYDATE, NENTRYID");
        }
    }
}
