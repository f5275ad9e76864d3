/*
 * Breaks the period's non-rejected instructions down two ways: by fees code and type, and, for one
 * fees code, by account and type. It also totals bills per account, dated by DBILLDATE.
 */
using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllTransactionBreakup : bllBase
    {
        public bllTransactionBreakup(modUsers vUser)
            : base(vUser)
        {
        }

        /// <summary>
        /// This is the shared tail for both breakups. GROUP BY 1, 2 groups on the first two
        /// selected columns, which each caller writes before it.
        /// </summary>
        private const string Totals = "COUNT(*) AS NINSTRUCTIONS, SUM(NQUANTITY) AS NQUANTITY, SUM(NVALUE) AS NVALUE FROM ({0}) GROUP BY 1, 2 ORDER BY 1, 2";

        public modZipClass getTransactionBreakup(TransactionBreakupParam vModel)
        {
            // The period's instructions by their account's fees code and their type.
            return Report(InstructionRows + " WHERE i.CSTATUS <> 'Rejected'", "DEXECUTIONDATE", vModel, "SELECT CFEESCODE, NINSTRUCTIONTYPE, " + Totals);
        }

        public modZipClass getTransactionBreakupZoom(TransactionBreakupParam vModel, double vNFEESCODE)
        {
            // The fees code is bound as text, so a whole code such as 12.0 is formatted as 12.
            return Report(InstructionRows + " WHERE i.CSTATUS <> 'Rejected' AND c.CFEESCODE = ?", "DEXECUTIONDATE", vModel, "SELECT CCLIENTBOID, NINSTRUCTIONTYPE, " + Totals, Convert.ToString(vNFEESCODE));
        }

        public modZipClass getClientWiseBillSummary(modTransactionBreakup vModel)
        {
            return Report(BillRows, "DBILLDATE", vModel, "SELECT CCLIENTBOID, CCLIENTNAME, COUNT(*) AS NBILLS, SUM(NAMOUNT) AS NAMOUNT FROM ({0}) GROUP BY CCLIENTBOID ORDER BY CCLIENTBOID");
        }
    }
}
