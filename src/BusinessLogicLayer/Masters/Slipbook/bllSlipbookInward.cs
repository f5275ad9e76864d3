/*
 * Records the inward of a run of slip books: consecutive book numbers, each holding a block of
 * consecutive slip numbers, with one Slip row per slip. Before writing, it refuses a run whose
 * book numbers, or whose slip range under the same prefix, overlap any book already in SlipBook.
 */
using System;
using Model.Masters.Slipbook;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.Slipbook
{
    public class bllSlipbookInward : bllBase
    {
        public bllSlipbookInward(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getSlipbookDetails(string vbookType, long? vStartSlipNo, string vPerfix)
        {
            // A null slip number lists every book of the tag and prefix; otherwise only the book
            // whose range holds that slip.
            return ZipQuery("SELECT * FROM SlipBook WHERE CSLIPBOOKTAG = ? AND IFNULL(CPREFIX, '') = IFNULL(?, '') AND (? IS NULL OR ? BETWEEN NSTARTSLIPNO AND NENDSLIPNO)",
                vbookType, vPerfix, vStartSlipNo, vStartSlipNo);
        }

        public modZipClass getAllSlipBookRecords()
        {
            return ZipQuery("SELECT * FROM SlipBook ORDER BY NBOOKNO");
        }

        public string InsertUpdateSlipbookInward(modSlipbookInward vmod)
        {
            if (string.IsNullOrWhiteSpace(vmod.CSLIPBOOKTAG) || vmod.NSTARTBOOKNO <= 0 || vmod.NNOOFBOOKS <= 0 || vmod.NSLIPSPERBOOK <= 0 || vmod.NSTARTSLIPNO <= 0)
                throw Refuse("The book type, first book no, number of books, slips per book and first slip no are required");
            // Last slip of the whole run: start 101 with 4 books of 25 slips gives 101 + 100 - 1 =
            // 200. The cast to long keeps the product out of int arithmetic.
            long vEndSlipNo = vmod.NSTARTSLIPNO + (long)vmod.NNOOFBOOKS * vmod.NSLIPSPERBOOK - 1;
            // Two slip ranges overlap when each starts no later than the other ends. A clash on
            // book numbers is counted whatever the prefix or tag.
            if (Convert.ToInt64(ExecuteScalar("SELECT COUNT(*) FROM SlipBook WHERE NBOOKNO BETWEEN ? AND ? OR (IFNULL(CPREFIX, '') = IFNULL(?, '') AND NSTARTSLIPNO <= ? AND NENDSLIPNO >= ?)",
                vmod.NSTARTBOOKNO, vmod.NSTARTBOOKNO + vmod.NNOOFBOOKS - 1, vmod.CPREFIX, vEndSlipNo, vmod.NSTARTSLIPNO)) > 0)
                throw Refuse("Books " + vmod.NSTARTBOOKNO + " to " + (vmod.NSTARTBOOKNO + vmod.NNOOFBOOKS - 1) + " or slips " + vmod.NSTARTSLIPNO + " to " + vEndSlipNo + " are already inwarded");
            // The per-book inserts run between one BEGIN and COMMIT.
            ExecuteNonQuery("BEGIN");
            for (int i = 0; i < vmod.NNOOFBOOKS; i++)
            {
                // Each book starts NSLIPSPERBOOK slips after the one before: with start 101 and 25
                // slips, the second book (i = 1) holds 126 to 150.
                long vStart = vmod.NSTARTSLIPNO + (long)i * vmod.NSLIPSPERBOOK;
                ExecuteNonQuery("INSERT INTO SlipBook (NBOOKNO, CSLIPBOOKTAG, CDISFORMAT, CPREFIX, NSTARTSLIPNO, NENDSLIPNO, DINWARDDATE) VALUES (?, ?, ?, ?, ?, ?, ?)",
                    vmod.NSTARTBOOKNO + i, vmod.CSLIPBOOKTAG, vmod.CDISFORMAT, vmod.CPREFIX, vStart, vStart + vmod.NSLIPSPERBOOK - 1, vmod.DINWARDDATE);
                // The recursive CTE counts from the book's first slip to its last and inserts one
                // Slip row per number.
                ExecuteNonQuery("WITH RECURSIVE n(x) AS (SELECT ? UNION ALL SELECT x + 1 FROM n WHERE x < ?) INSERT INTO Slip (NBOOKNO, NSLIPNO) SELECT ?, x FROM n",
                    vStart, vStart + vmod.NSLIPSPERBOOK - 1, vmod.NSTARTBOOKNO + i);
            }
            ExecuteNonQuery("COMMIT");
            return vmod.NNOOFBOOKS + " books inwarded successfully";
        }
    }
}
