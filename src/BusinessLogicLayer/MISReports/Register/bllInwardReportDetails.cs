/*
 * Lists deliveries credited to this DP's accounts in a period, ordered by execution date, then by
 * instruction id.
 */
using System;
using Model.MISReports.Register;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports.Register
{
    public class bllInwardReportDetails : bllBase
    {
        public bllInwardReportDetails(modUsers vUser)
            : base(vUser)
        {
        }

        /// <summary>
        /// The appended AND needs DeliveryRows to end in a WHERE clause. Debit rows are dropped
        /// before Report applies DEXECUTIONDATE as the date column.
        /// </summary>
        public modZipClass getInwardReportDetails(modInwardInstructionParam vmodInstruction)
        {
            // Deliveries that this DP's accounts received in the period.
            return Report(DeliveryRows + " AND CDRCR = 'Cr'", "DEXECUTIONDATE", vmodInstruction, "{0} ORDER BY DEXECUTIONDATE, NINSTRUCTIONID");
        }
    }
}
