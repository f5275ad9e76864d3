/*
 * Reconciles free balances against the net of verified and executed instructions per account and
 * ISIN. Each run's differences are written to a CSV and logged, and getLastRecoDate reads the
 * latest DFILEDATE of those log entries.
 */
using System;
using System.Data;
using Model.Files;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Files
{
    public class bllTranscationHoldingComparison : bllBase
    {
        public bllTranscationHoldingComparison(modUsers vUser)
            : base(vUser)
        {
        }

        /// <summary>
        /// Types 10 and 12 add their quantity to the account. Other types from 1 to 13, except 11,
        /// subtract it. Types 1 to 8 and 11 also credit the counter account when it is a client
        /// here, so a type 1 transfer of 50 from A to client B counts -50 for A and +50 for B.
        /// </summary>
        public modZipClass getReconcileData(modTranscationHoldingComparison vmodTranscationHoldingComparison)
        {
            // Each free balance against what the verified instructions moved (as MoveHolding does), where they differ.
            DataTable dt = GetDataTable("SELECT CCLIENTBOID, CISINCODE, SUM(H) AS NHOLDING, SUM(T) AS NTRANSACTIONS FROM (SELECT CCLIENTBOID, CISINCODE, NFREEBALANCE AS H, 0 AS T FROM Holding "
                + "UNION ALL SELECT CCLIENTBOID, CISINCODE, 0, CASE WHEN NINSTRUCTIONTYPE IN (10, 12) THEN NQUANTITY WHEN NINSTRUCTIONTYPE BETWEEN 1 AND 13 AND NINSTRUCTIONTYPE <> 11 THEN -NQUANTITY ELSE 0 END "
                + "FROM Instruction WHERE CSTATUS IN ('Verified', 'Executed') UNION ALL SELECT CCOUNTERBOID, CISINCODE, 0, NQUANTITY FROM Instruction WHERE CSTATUS IN ('Verified', 'Executed') "
                + "AND (NINSTRUCTIONTYPE BETWEEN 1 AND 8 OR NINSTRUCTIONTYPE = 11) AND CCOUNTERBOID IN (SELECT CCLIENTBOID FROM ClientMaster)) "
                + "WHERE IFNULL(?, '') IN ('', CCLIENTBOID) GROUP BY CCLIENTBOID, CISINCODE HAVING SUM(H) <> SUM(T) ORDER BY CCLIENTBOID, CISINCODE", vmodTranscationHoldingComparison.CCLIENTBOID);
            // The run is logged with its row count even when no difference is found.
            LogFile("Reconciliation", "Export", WriteCsv(dt), dt.Rows.Count);
            return ZipWithSerialization(dt);
        }

        public string getLastRecoDate()
        {
            return Convert.ToString(ExecuteScalar("SELECT MAX(DFILEDATE) FROM FileLog WHERE CFILETYPE = 'Reconciliation'"));
        }
    }
}
