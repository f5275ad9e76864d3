/*
 * Selects client names and addresses for labels within a BOID range, optionally for one branch,
 * ordered by BOID.
 */
using System;
using Model.Settings;
using Model.User;
using Model.Utility.Addon;

namespace BusinessLogicLayer.Utility.Addon
{
    public class bllPrintLabel : bllBase
    {
        public bllPrintLabel(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getPrintLabelDetails(modPrintLabelParam vparam)
        {
            // A null from-BOID starts at '', a null or empty to-BOID falls back to the fixed upper
            // bound, and a null or empty branch matches every branch.
            return ZipQuery("SELECT CCLIENTBOID, CCLIENTNAME, CCLIENTADDRESS1, CCLIENTADDRESS2, CCLIENTADDRESS3, CCLIENTADDRESS4, CCLIENTPINCODE FROM ClientMaster "
                + "WHERE CCLIENTBOID BETWEEN IFNULL(?, '') AND IFNULL(NULLIF(?, ''), '9999999999999999') AND IFNULL(?, '') IN ('', CBRANCHCODE) ORDER BY CCLIENTBOID", vparam.CFROMBOID, vparam.CTOBOID, vparam.CBRANCHCODE);
        }
    }
}
