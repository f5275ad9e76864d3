/*
 * Reports and reconciles inwarded slips. The branch summary and the slip listing share one filter
 * on received date and branch. A slip can be marked reconciled only once the number of
 * instructions it carries equals the number entered on it.
 */
using System;
using System.Data;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllSlipReconciliation : bllBase
    {
        /// <summary>
        /// Its three ? take the from date, the to date and the branch, in that order. Both sides
        /// are compared with date(), so every time on the to date counts. A null or empty branch
        /// matches every branch.
        /// </summary>
        private const string _Slips = "FROM SlipRecord WHERE date(DRECEIVEDDATE) BETWEEN date(?) AND date(?) AND IFNULL(?, '') IN ('', CBRANCHCODE)";

        public bllSlipReconciliation(modUsers vUser)
            : base(vUser)
        {
        }

        /// <summary>
        /// For each branch, the slips inwarded in the period, the instructions they carry and those entered, the slips that differ and those reconciled.
        /// </summary>
        public modZipClass getSlipReconciliationDetails(SlipReconciliationParam vmodParam)
        {
            // SQLite gives a comparison as 1 or 0, so SUM counts the rows where it holds. For
            // example, slips carrying 3/3 and 2/1 entered give NDIFFERENT 1.
            return ZipQuery("SELECT CBRANCHCODE, COUNT(*) AS NSLIPS, SUM(NINSTRUCTIONS) AS NINSTRUCTIONS, SUM(NENTERED) AS NENTERED, SUM(NINSTRUCTIONS <> NENTERED) AS NDIFFERENT, "
                + "SUM(CRECONCILED = 'Y') AS NRECONCILED " + _Slips + " GROUP BY CBRANCHCODE", vmodParam.DFROMDATE, vmodParam.DTODATE, vmodParam.CBRANCHCODE);
        }

        public modZipClass getSlipReconciliationZoom(SlipReconciliationParam vmodParam)
        {
            return ZipQuery("SELECT * " + _Slips + " ORDER BY NBOOKNO, NSLIPNO", vmodParam.DFROMDATE, vmodParam.DTODATE, vmodParam.CBRANCHCODE);
        }

        /// <summary>
        /// Marks an inwarded slip reconciled, refused while the instructions entered on it differ from those it carries.
        /// </summary>
        public string SetSlipReconciliation(SlipReconciliationParam vmodParam)
        {
            DataTable dt = GetDataTable("SELECT * FROM SlipRecord WHERE NBOOKNO = ? AND NSLIPNO = ? AND DRECEIVEDDATE IS NOT NULL", vmodParam.NBOOKNO, vmodParam.NSLIPNO);
            // Only a slip with a received date is found, so one not yet inwarded is refused here.
            if (dt.Rows.Count == 0)
                throw Refuse("Slip " + vmodParam.NSLIPNO + " of book " + vmodParam.NBOOKNO + " is not inwarded");
            if (Convert.ToInt64(dt.Rows[0]["NINSTRUCTIONS"]) != Convert.ToInt64(dt.Rows[0]["NENTERED"]))
                throw Refuse("Slip " + vmodParam.NSLIPNO + " carries " + dt.Rows[0]["NINSTRUCTIONS"] + " instructions and " + dt.Rows[0]["NENTERED"] + " are entered");
            // A condition is given, so WriteRecord updates just these two columns of the slip's
            // rows and inserts nothing.
            WriteRecord("SlipReceipt", new { CRECONCILED = "Y", CRECONCILEDBY = _CurrentUser.LoginName }, "NBOOKNO = ? AND NSLIPNO = ?", vmodParam.NBOOKNO, vmodParam.NSLIPNO);
            return "Slip " + vmodParam.NSLIPNO + " reconciled";
        }
    }
}
