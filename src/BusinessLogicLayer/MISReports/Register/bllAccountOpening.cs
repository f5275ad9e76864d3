/*
 * Lists accounts opened in a period, taken from the client master joined to their AMC code and its
 * charge, ordered by opening date and then by account.
 */
using System;
using Model.MISReports.Register;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports.Register
{
    public class bllAccountOpening : bllBase
    {
        public bllAccountOpening(modUsers vUser)
            : base(vUser)
        {
        }

        /// <summary>
        /// Both joins are LEFT joins, so an account with no AMC code still appears with null AMC
        /// columns, and an account with several codes appears once per code.
        /// </summary>
        public modZipClass getAccountOpening(modAccountOpeningChargesParam vmodParam)
        {
            // Accounts opened in the period with their AMC charge.
            return Report("SELECT c.CCLIENTBOID, c.CCLIENTNAME, c.CBRANCHCODE, c.DOPENINGDATE, c.CFEESCODE, m.CAMCCODE, a.CAMCDESCRIPTION, a.CFREQUENCY, a.NAMOUNT FROM ClientMaster c "
                + "LEFT JOIN ClientAMC m ON m.CCLIENTBOID = c.CCLIENTBOID LEFT JOIN AMCCharges a ON a.CAMCCODE = m.CAMCCODE", "DOPENINGDATE", vmodParam, "{0} ORDER BY DOPENINGDATE, CCLIENTBOID");
        }
    }
}
