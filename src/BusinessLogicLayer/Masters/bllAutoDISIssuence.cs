/*
 * Issues free DIS books to new active accounts in bulk. It summarises free books by size, lists
 * the free books of one size and lists active accounts that hold no book. It then assigns each
 * chosen book through the inherited SaveAssignSlipBook, and NewAccounts is shared with the issue
 * without inward.
 */
using System;
using Model;
using Model.Settings;
using Model.User;
using System.Collections.Generic;
using System.Linq;
using Model.Masters.Slipbook;

namespace BusinessLogicLayer.Masters
{
    public class bllAutoDISIssuence : Slipbook.bllAssignSlip
    {
        public bllAutoDISIssuence(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getLeavesDetails(string vSlipBookTag)
        {
            // Groups free books by leaf count; e.g. a book of slips 101 to 125 has 25 leaves.
            return ZipQuery("SELECT NENDSLIPNO - NSTARTSLIPNO + 1 AS NLEAVES, COUNT(*) AS NBOOKS FROM SlipBook WHERE CSLIPBOOKTAG = ? AND CCLIENTBOID IS NULL GROUP BY NLEAVES", vSlipBookTag);
        }

        public modZipClass getBookDetails(int vLeaves, string vSlipBookTag)
        {
            return ZipQuery("SELECT * FROM SlipBook WHERE CSLIPBOOKTAG = ? AND CCLIENTBOID IS NULL AND NENDSLIPNO - NSTARTSLIPNO + 1 = ? ORDER BY NBOOKNO", vSlipBookTag, vLeaves);
        }

        public modZipClass getNewAccounts(DateTime vOpeningdt)
        {
            // Only a from bound is given here, so accounts opened on or after that date are
            // listed.
            return NewAccounts(vOpeningdt, null);
        }

        public string SaveAutoDISIssuence(ListContainer vListContainer)
        {
            // The first item of the container must be a List<modAssignSlip>, or the cast throws.
            // Books are assigned in order, so a refusal stops the rest after the earlier ones are
            // saved.
            List<modAssignSlip> vIssues = (List<modAssignSlip>)vListContainer[0];
            vIssues.ForEach(vIssue => SaveAssignSlipBook(vIssue));
            return vIssues.Count + " books issued";
        }

        /// <summary>
        /// Active accounts opened in the dates given that hold no DIS book yet.
        /// </summary>
        protected modZipClass NewAccounts(DateTime? vFromDate, DateTime? vToDate)
        {
            // A null date drops that bound. The to date gets one day added and is compared with <,
            // so accounts opened at any time on that date count.
            return ZipQuery("SELECT CCLIENTBOID, CCLIENTNAME, DOPENINGDATE FROM ClientMaster WHERE CACCOUNTSTATUS = 'Active' AND (? IS NULL OR DOPENINGDATE >= ?) AND (? IS NULL OR DOPENINGDATE < ?) "
                + "AND CCLIENTBOID NOT IN (SELECT CCLIENTBOID FROM SlipBook WHERE CCLIENTBOID IS NOT NULL) ORDER BY CCLIENTBOID", vFromDate, vFromDate, vToDate, vToDate?.AddDays(1));
        }
    }
}
