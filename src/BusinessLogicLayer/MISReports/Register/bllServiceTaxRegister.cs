/*
 * Builds the GST register of a period's bills, either bill by bill or as a monthly summary, and
 * returns it as a table or as a CSV file.
 */
using System;
using Model.Settings;
using Model.User;
using System.Data;

namespace BusinessLogicLayer.MISReports.Register
{
    public class bllServiceTaxRegister : bllBase
    {
        public bllServiceTaxRegister(modUsers vUser)
            : base(vUser)
        {
        }

        /// <summary>
        /// The dates reach ReportRows in an anonymous object as DFROMDATE and DTODATE. Tax is
        /// NAMOUNT minus NTAXABLE, so a bill of 118 on 100 taxable gives 18. A null flag becomes ""
        /// and selects the bill-by-bill query.
        /// </summary>
        public modZipClass getServiceTaxRegister(DateTime vFromDate, DateTime vToDate, string vIsSummaryDetailRegister1, bool vIsFile)
        {
            // The GST of the period's bills, bill by bill or ("S...") month by month; as a file where asked.
            DataTable dt = ReportRows(BillRows, "DBILLDATE", new { DFROMDATE = vFromDate, DTODATE = vToDate }, (vIsSummaryDetailRegister1 ?? "").StartsWith("S")
                ? "SELECT strftime('%Y-%m', DBILLDATE) AS CMONTH, COUNT(*) AS NBILLS, SUM(NTAXABLE) AS NTAXABLE, SUM(NAMOUNT - NTAXABLE) AS NTAX, SUM(NAMOUNT) AS NAMOUNT FROM ({0}) GROUP BY CMONTH ORDER BY CMONTH"
                : "SELECT CBILLNO, DBILLDATE, CCLIENTBOID, CCLIENTNAME, NTAXABLE, NAMOUNT - NTAXABLE AS NTAX, NAMOUNT FROM ({0}) ORDER BY DBILLDATE, CBILLNO");
            // The cast to object lets the conditional pass either the CSV file name or the table
            // itself to ZipWithSerialization.
            return ZipWithSerialization(vIsFile ? (object)WriteCsv(dt) : dt);
        }
    }
}
