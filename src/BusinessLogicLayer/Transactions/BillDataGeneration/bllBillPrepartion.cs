/*
 * Computes and stores bills. Due derives each charge owed in a period from executed instructions
 * and account AMCs. GetBillPreparationDetails writes those charges to BillCharge, groups a
 * client's unbilled charges into one Bill with GST, and debits that bill to Ledger. The from, to
 * and BOID values travel together as vPeriod and feed both Due and Unbilled. getBillDateValidity
 * proposes a period that follows the last bill, and the closing-rate methods fill the ISIN rates
 * that percent charges use.
 */
using System;
using System.Globalization;
using System.Linq;
using Model;
using Model.Settings;
using Model.Transactions.BillDataGeneration;
using Model.User;

namespace BusinessLogicLayer.Transactions.BillDataGeneration
{
    // A bill charges an instruction verified in its period the charge of the account's (else default) fees code named as its type (OFFMARKET ...) at the client's, else the
    // counter DP's, else the charge's rate, for type P a percent of the value, at least the minimum; and adds the AMC for the days, the additional charges and GST.
    public class bllBillPrepartion : bllBase
    {
        /// <summary>
        /// Multiplier for GST: a percent of 18 gives 1.18, and with no CompanyParameter row it is
        /// 1.
        /// </summary>
        internal const string Gst = "(1 + IFNULL((SELECT NGSTPERCENT FROM CompanyParameter), 0) / 100)";
        /// <summary>
        /// Needs from, to and BOID in that order; a null or empty BOID matches every client.
        /// </summary>
        private const string Unbilled = "CBILLNO IS NULL AND date(DCHARGEDATE) BETWEEN date(?) AND date(?) AND IFNULL(?, '') IN ('', CCLIENTBOID)";
        /// <summary>
        /// The CASE maps each InstructionType number to its upper-cased name, built from the enum
        /// once. A P charge of 100 units at an ISIN rate of 250 and a charge rate of 0.04 comes to
        /// 100 * 250 / 100 * 0.04 = 10, raised to the minimum if that is higher. The DESC order
        /// puts a counter-BOID specific charge ahead of the DP-wide '' row. The NINSTRUCTIONID &gt;
        /// 0 filter keeps the AMC rows' null ids out of the NOT IN list, which would otherwise
        /// match nothing. An AMC of 365 started on day 11 of a 30-day period bills 20 days, 20.00.
        /// </summary>
        private static readonly string Due = "WITH p AS (SELECT date(?) f, date(?) t, IFNULL(?, '') b) SELECT i.CCLIENTBOID, i.DEXECUTIONDATE DCHARGEDATE, c.CCHARGECODE, i.NINSTRUCTIONID, ROUND(MAX(IFNULL(c.NMINIMUM, 0), "
            + "IIF(c.CCHARGETYPE = 'P', i.NQUANTITY * IFNULL(s.NRATE, 0) / 100, 1) * COALESCE((SELECT NRATE FROM ClientCharge WHERE CCLIENTBOID = i.CCLIENTBOID AND CCHARGECODE = c.CCHARGECODE), (SELECT NRATE FROM SpecificCharge "
            + "WHERE CDPID = i.CCOUNTERDPID AND CCLIENTID IN ('', i.CCOUNTERBOID) AND CCHARGECODE = c.CCHARGECODE ORDER BY CCLIENTID DESC), c.NRATE)), 2) NAMOUNT, 'Instruction' CNARRATION FROM p, Instruction i "
            + "JOIN ClientMaster m ON m.CCLIENTBOID = i.CCLIENTBOID JOIN Charges c ON c.CFEESCODE = IFNULL(m.CFEESCODE, (SELECT CFEESCODE FROM FeesCode WHERE CDEFAULT = 'Y')) AND UPPER(c.CCHARGECODE) = CASE i.NINSTRUCTIONTYPE "
            + string.Concat(Enum.GetValues(typeof(InstructionType)).Cast<InstructionType>().Select(t => "WHEN " + (int)t + " THEN '" + t.ToString().ToUpper() + "' ")) + "END LEFT JOIN ISIN s ON s.CISINCODE = i.CISINCODE "
            + "WHERE i.CSTATUS NOT IN ('Entered', 'Rejected') AND date(i.DEXECUTIONDATE) BETWEEN f AND t AND b IN ('', i.CCLIENTBOID) AND m.COMITBILL IS NOT 'Y' AND i.NINSTRUCTIONID NOT IN (SELECT NINSTRUCTIONID FROM BillCharge "
            + "WHERE NINSTRUCTIONID > 0) UNION ALL SELECT a.CCLIENTBOID, t, 'AMC', NULL, ROUND(g.NAMOUNT * (julianday(t) - julianday(MAX(f, date(a.DFROMDATE))) + 1) / 365, 2), 'AMC' FROM p, ClientAMC a "
            + "JOIN AMCCharges g ON g.CAMCCODE = a.CAMCCODE JOIN ClientMaster m ON m.CCLIENTBOID = a.CCLIENTBOID WHERE date(a.DFROMDATE) <= t AND b IN ('', a.CCLIENTBOID) AND m.COMITBILL IS NOT 'Y'";

        public bllBillPrepartion(modUsers vUser)
            : base(vUser)
        {
        }

        public DateTime? GetLastBillDate()
        {
            object vDate = ExecuteScalar("SELECT MAX(DBILLDATE) FROM Bill");
            // MAX over no bills gives DBNull, which is returned as null.
            return vDate is DBNull ? (DateTime?)null : Convert.ToDateTime(vDate);
        }

        public modZipClass getBillDateValidity(DateTime vBillDate)
        {
            // Refuses a date that falls inside any billed period.
            if (ExecuteScalar("SELECT CBILLNO FROM Bill WHERE date(?) BETWEEN date(DFROMDATE) AND date(DTODATE)", vBillDate) != null)
                throw Refuse(vBillDate.ToString("dd-MMM-yyyy") + " is in a period already billed");
            // The proposed start is the day after the latest bill ending before the date, or else
            // the first of the date's month. The aggregate still returns one row when no bill
            // qualifies, with its MAX null.
            return ZipQuery("SELECT IFNULL(date(MAX(DTODATE), '+1 day'), date(?, 'start of month')) DFROMDATE, date(?) DTODATE FROM Bill WHERE date(DTODATE) < date(?)", vBillDate, vBillDate, vBillDate);
        }

        public string GetCheckExistingBill(DateTime vBillDate)
        {
            long vCount = Convert.ToInt64(ExecuteScalar("SELECT COUNT(*) FROM Bill WHERE DBILLDATE = ?", vBillDate));
            // An empty string means no bill of that date exists.
            return vCount == 0 ? "" : vCount + " bills of " + vBillDate.ToString("dd-MMM-yyyy") + " exist";
        }

        // One bill an account (the one given, else all) debited in the ledger; the charges of bills deleted since are released first.
        public modZipClass GetBillPreparationDetails(BillPreparationParam vParam, out string vReturnMessage)
        {
            object[] vPeriod = { vParam.DFROMDATE, vParam.DTODATE, vParam.CCLIENTBOID };
            // Bill numbers are the bill date as yyyyMMdd, a hyphen and the BOID, so a client has
            // one bill per date.
            string vNo = vParam.DBILLDATE.ToString("yyyyMMdd-");
            vReturnMessage = Atomic(() =>
            {
                // For deleted bills, generated charges (no CENTEREDBY) are removed so Due computes
                // them again, while entered additional charges are kept but unlinked. Unbilled
                // rows have a null CBILLNO, which NOT IN leaves untouched.
                ExecuteNonQuery("DELETE FROM BillCharge WHERE CENTEREDBY IS NULL AND CBILLNO NOT IN (SELECT CBILLNO FROM Bill); UPDATE BillCharge SET CBILLNO = NULL WHERE CBILLNO NOT IN (SELECT CBILLNO FROM Bill)");
                // Refuses when any bill in scope has this bill date or a period overlapping the
                // requested one.
                object vBilled = ExecuteScalar("SELECT CBILLNO FROM Bill WHERE (DBILLDATE = ? OR date(DFROMDATE) <= date(?) AND date(DTODATE) >= date(?)) AND IFNULL(?, '') IN ('', CCLIENTBOID)", vParam.DBILLDATE, vParam.DTODATE, vParam.DFROMDATE, vParam.CCLIENTBOID);
                if (vBilled != null)
                    throw Refuse("Bill " + vBilled + " covers the period or bill date");
                ExecuteNonQuery("INSERT INTO BillCharge (CCLIENTBOID, DCHARGEDATE, CCHARGECODE, NINSTRUCTIONID, NAMOUNT, CNARRATION) " + Due, vPeriod);
                // Must run before the next statement, because once charges carry the bill number
                // Unbilled no longer finds them. The count of inserted rows is the number of
                // bills.
                int vCount = ExecuteNonQuery("INSERT INTO Bill (CBILLNO, DBILLDATE, DFROMDATE, DTODATE, CCLIENTBOID, NAMOUNT) SELECT ? || CCLIENTBOID, ?, ?, ?, CCLIENTBOID, ROUND(SUM(NAMOUNT) * " + Gst + ", 2) FROM BillCharge WHERE "
                    + Unbilled + " GROUP BY CCLIENTBOID", new object[] { vNo, vParam.DBILLDATE, vParam.DFROMDATE, vParam.DTODATE }.Concat(vPeriod).ToArray());
                ExecuteNonQuery("UPDATE BillCharge SET CBILLNO = ? || CCLIENTBOID WHERE " + Unbilled, new[] { vNo }.Concat(vPeriod).ToArray());
                // Posts every bill of this date not yet in Ledger. The NOT IN skips other clients'
                // bills made earlier for the same date.
                ExecuteNonQuery("INSERT INTO Ledger (CCLIENTBOID, DENTRYDATE, NDEBIT, CNARRATION, CBILLNO, CVOUCHERTYPE, CVOUCHERNO) SELECT CCLIENTBOID, DBILLDATE, NAMOUNT, 'Bill', CBILLNO, 'Bill', CBILLNO FROM Bill "
                    + "WHERE CBILLNO LIKE ? || '%' AND CBILLNO NOT IN (SELECT CBILLNO FROM Ledger WHERE CBILLNO > '')", vNo);
                return vCount + " bills generated";
            });
            return Bills(vParam.DBILLDATE, vParam.CCLIENTBOID);
        }

        public modZipClass GetObligationBillDetails(BillPreparationParam vParam, out string vReturnMessage)
        {
            object[] vPeriod = { vParam.DFROMDATE, vParam.DTODATE, vParam.CCLIENTBOID };
            // A preview that writes nothing: the charges Due would add plus unbilled charges
            // already stored, with the period values given once for each part.
            var dt = GetDataTable(Due + " UNION ALL SELECT CCLIENTBOID, DCHARGEDATE, CCHARGECODE, NINSTRUCTIONID, NAMOUNT, CNARRATION FROM BillCharge WHERE " + Unbilled, vPeriod.Concat(vPeriod).ToArray());
            vReturnMessage = dt.Rows.Count + " charges due";
            return ZipWithSerialization(dt);
        }

        // The working days of the period on which no instruction was executed.
        public modZipClass GetMissingTranDates(DateTime vStartDate, DateTime vEndDate)
        {
            // The recursive CTE yields each day from start to end, and %w values of 0 and 6 are
            // Sunday and Saturday. If start is after end, only the start day is produced.
            return ZipQuery("WITH RECURSIVE d(x) AS (SELECT date(?) UNION ALL SELECT date(x, '+1 day') FROM d WHERE x < date(?)) SELECT x DTRANSDATE FROM d WHERE strftime('%w', x) NOT IN ('0', '6') "
                + "AND x NOT IN (SELECT date(DHOLIDAYDATE) FROM Holiday UNION SELECT date(DEXECUTIONDATE) FROM Instruction WHERE DEXECUTIONDATE > '')", vStartDate, vEndDate);
        }

        public modZipClass GetMissingClosingRate(DateTime vStartDate, DateTime vToDate)
        {
            // An ISIN absent from the ISIN table also counts as missing.
            return ZipQuery("SELECT DISTINCT CISINCODE FROM Instruction WHERE date(DEXECUTIONDATE) BETWEEN date(?) AND date(?) AND CISINCODE NOT IN (SELECT CISINCODE FROM ISIN WHERE NRATE > 0)", vStartDate, vToDate);
        }

        // Each line an ISIN and its closing rate.
        public string SetMissingClosingRate(string vFileName)
        {
            return EachLine(vFileName, f =>
            {
                // The rate parses with a '.' decimal point and DRATEDATE becomes today. An unknown
                // ISIN refuses the line.
                if (ExecuteNonQuery("UPDATE ISIN SET NRATE = ?, DRATEDATE = ? WHERE CISINCODE = ?", double.Parse(f[1], CultureInfo.InvariantCulture), DateTime.Today, f[0]) == 0)
                    throw Refuse("there is no ISIN " + f[0]);
            }) + " closing rates saved";
        }

        protected modZipClass Bills(DateTime vBillDate, string vBOID)
        {
            // Shared with bllReBillGeneration; a null or empty BOID lists every client's bills of
            // that date.
            return ZipQuery("SELECT * FROM Bill WHERE DBILLDATE = ? AND IFNULL(?, '') IN ('', CCLIENTBOID)", vBillDate, vBOID);
        }
    }
}
