/*
 * Posts interest on debit balances for a period as ledger entries and lists posted interest. The
 * posting is refused when no interest rate is set or when interest is already posted on or after
 * the period's start, then each account's ledger is walked in date order to build a sum of balance
 * times days.
 */
using System;
using Model.Settings;
using Model.User;
using Model.Utility;
using System.Data;
using System.Linq;

namespace BusinessLogicLayer.Utility
{
    public class bllInterestCalculationJV : bllBase
    {
        public bllInterestCalculationJV(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getJournalVoucher()
        {
            return ZipQuery("SELECT * FROM Ledger WHERE CVOUCHERTYPE = 'Interest' ORDER BY DENTRYDATE DESC, CCLIENTBOID");
        }

        public modZipClass saveIntrest(modInterestCalculationJV vmodInterest)
        {
            // Interest at the company's yearly rate on each day's debit balance of the ledger, posted on the last day.
            double vRate = Convert.ToDouble(ExecuteScalar("SELECT IFNULL(NINTERESTRATE, 0) FROM CompanyParameter"));
            if (vRate <= 0)
                throw Refuse("Set the interest rate in the company parameters first");
            // vEnd is the day after the to date, so the period is the whole of each day up to and
            // including the to date.
            DateTime vFrom = vmodInterest.DFROMDATE.Date, vEnd = vmodInterest.DTODATE.Date.AddDays(1);
            if (Convert.ToInt64(ExecuteScalar("SELECT COUNT(*) FROM Ledger WHERE CVOUCHERTYPE = 'Interest' AND DENTRYDATE >= ?", vFrom)) > 0)
                throw Refuse("Interest is already posted after " + vFrom.ToString("dd-MMM-yyyy"));
            // All entries before the period's end are read in date order and grouped by account;
            // grouping keeps that order inside each account.
            foreach (var vClient in GetDataTable("SELECT CCLIENTBOID, DENTRYDATE, NDEBIT - NCREDIT AS NNET FROM Ledger WHERE DENTRYDATE < ? ORDER BY DENTRYDATE", vEnd).Rows.Cast<DataRow>().GroupBy(dr => (string)dr["CCLIENTBOID"]))
            {
                // The starting balance is the net of all entries before the period.
                double vBalance = vClient.Where(dr => (DateTime)dr["DENTRYDATE"] < vFrom).Sum(dr => Convert.ToDouble(dr["NNET"])), vProduct = 0;
                DateTime vDay = vFrom;
                foreach (DataRow dr in vClient.Where(dr => (DateTime)dr["DENTRYDATE"] >= vFrom))
                {
                    // The balance held since the last entry day is weighted by the days until this
                    // entry; credit balances add nothing. Balance 1000 from the 1st and an entry
                    // on the 5th give 1000 × 4.
                    vProduct += Math.Max(vBalance, 0) * (((DateTime)dr["DENTRYDATE"]).Date - vDay).Days;
                    vBalance += Convert.ToDouble(dr["NNET"]);
                    vDay = ((DateTime)dr["DENTRYDATE"]).Date;
                }
                // The last balance runs to vEnd, and dividing by 36500 turns a yearly percent into
                // a daily rate. Continuing, +500 on the 5th and a 10-day period give 1000 × 4 +
                // 1500 × 6 = 13000, and at 12% that is 13000 × 12 / 36500 = 4.27.
                double vInterest = Math.Round((vProduct + Math.Max(vBalance, 0) * (vEnd - vDay).Days) * vRate / 36500, 2);
                if (vInterest > 0)
                    ExecuteNonQuery("INSERT INTO Ledger (CCLIENTBOID, DENTRYDATE, NDEBIT, CNARRATION, CVOUCHERTYPE) VALUES (?, ?, ?, ?, 'Interest')", vClient.Key, vEnd.AddDays(-1), vInterest,
                        "Interest from " + vFrom.ToString("dd-MMM-yyyy") + " to " + vEnd.AddDays(-1).ToString("dd-MMM-yyyy"));
            }
            // Only the entries of this run are returned, found by their date.
            return ZipQuery("SELECT * FROM Ledger WHERE CVOUCHERTYPE = 'Interest' AND DENTRYDATE = ? ORDER BY CCLIENTBOID", vEnd.AddDays(-1));
        }
    }
}
