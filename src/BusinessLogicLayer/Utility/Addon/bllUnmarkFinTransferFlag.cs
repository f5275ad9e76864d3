/*
 * Lists bills flagged CFINTRANSFER = 'Y' and resets that flag to 'N', both filtered by an optional
 * bill date and an optional account.
 */
using System;
using Model.Settings;
using Model.User;
using Model.Utility.Addon;

namespace BusinessLogicLayer.Utility.Addon
{
    public class bllUnmarkFinTransferFlag : bllBase
    {
        public bllUnmarkFinTransferFlag(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getUnmarkFinTransferFlag(UnmarkFinTransferFlagParam vmodUnmarkFinTransferFlag)
        {
            // The date is bound twice: when it is null the first test is true and every date
            // matches.
            return ZipQuery("SELECT * FROM Bill WHERE CFINTRANSFER = 'Y' AND (? IS NULL OR DBILLDATE = ?) AND IFNULL(?, '') IN ('', CCLIENTBOID) ORDER BY CBILLNO",
                vmodUnmarkFinTransferFlag.DBILLDATE, vmodUnmarkFinTransferFlag.DBILLDATE, vmodUnmarkFinTransferFlag.CCLIENTBOID);
        }

        public string setUnmarkFinTransferFlag(UnmarkFinTransferFlagParam vmodUnmarkFinTransferFlag)
        {
            // The update uses the same filter as the listing, so it resets the rows that the
            // listing would show at that moment.
            int vCount = ExecuteNonQuery("UPDATE Bill SET CFINTRANSFER = 'N' WHERE CFINTRANSFER = 'Y' AND (? IS NULL OR DBILLDATE = ?) AND IFNULL(?, '') IN ('', CCLIENTBOID)",
                vmodUnmarkFinTransferFlag.DBILLDATE, vmodUnmarkFinTransferFlag.DBILLDATE, vmodUnmarkFinTransferFlag.CCLIENTBOID);
            // A count of zero means no bill matched, and it is refused instead of reported as 0
            // unmarked.
            if (vCount == 0)
                throw Refuse("No bill transferred to the accounts matches");
            return vCount + " bills unmarked";
        }
    }
}
