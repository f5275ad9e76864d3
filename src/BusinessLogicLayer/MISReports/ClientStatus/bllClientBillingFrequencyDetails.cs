/*
 * Counts accounts by the billing frequency of their AMC charge and lists the accounts behind those
 * counts; both methods are built on the Frequencies query.
 */
using System;
using Model.MISReports.ClientStatus;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports.ClientStatus
{
    public class bllClientBillingFrequencyDetails : bllBase
    {
        public bllClientBillingFrequencyDetails(modUsers vUser)
            : base(vUser)
        {
        }

        // Accounts with the frequency of the AMC charge they are billed, or None.
        private const string Frequencies = "SELECT c.CCLIENTBOID, c.CCLIENTNAME, c.CBRANCHCODE, m.CAMCCODE, IFNULL(a.CFREQUENCY, 'None') AS CFREQUENCY FROM ClientMaster c "
            + "LEFT JOIN ClientAMC m ON m.CCLIENTBOID = c.CCLIENTBOID LEFT JOIN AMCCharges a ON a.CAMCCODE = m.CAMCCODE";

        public modZipClass getClientBillingFrequencyDetails()
        {
            // This counts rows of Frequencies: one per account and AMC code it has, or one row
            // with 'None' for an account that has no code, or whose code is not in AMCCharges.
            return ZipQuery("SELECT CFREQUENCY, COUNT(*) AS NCLIENTS FROM (" + Frequencies + ") GROUP BY CFREQUENCY ORDER BY CFREQUENCY");
        }

        public modZipClass getBillingFrequencyClientDetails(modClientBillingFrequency vModel)
        {
            // Report gets null for the date column here.
            return Report(Frequencies, null, vModel, "{0} ORDER BY CCLIENTBOID");
        }
    }
}
