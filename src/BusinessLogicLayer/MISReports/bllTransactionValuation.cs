/*
 * Totals quantity and value of the period's non-rejected instructions per account and ISIN, sorted
 * by account and then ISIN. The name columns are not grouped on and are read from each group's
 * rows.
 */
using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllTransactionValuation : bllBase
    {
        public bllTransactionValuation(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getTransactionValuation(TransactionValuationParam vModel)
        {
            return Report(InstructionRows + " WHERE i.CSTATUS <> 'Rejected'", "DEXECUTIONDATE", vModel,
                "SELECT CCLIENTBOID, CCLIENTNAME, CISINCODE, CISINNAME, SUM(NQUANTITY) AS NQUANTITY, SUM(NVALUE) AS NVALUE FROM ({0}) GROUP BY CCLIENTBOID, CISINCODE ORDER BY CCLIENTBOID, CISINCODE");
        }
    }
}
