/*
 * Stops slips of a client's book and provides the client check, the slip listing and the reasons
 * lookup for it. MarkSlips holds the status change, and subclasses reuse it with other target and
 * source statuses.
 */
using System;
using Model.Masters.Slipbook;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.Slipbook
{
    public class bllStopCheckBook : bllBase
    {
        public bllStopCheckBook(modUsers vUser)
            : base(vUser)
        {
        }

        public string ValidateClient(string vClientCode)
        {
            ClientStatus(vClientCode);
            // Convert.ToString turns a missing row's null into an empty string, so an unknown id
            // gives an empty name here.
            return Convert.ToString(ExecuteScalar("SELECT CCLIENTNAME FROM ClientMaster WHERE CCLIENTBOID = ?", vClientCode));
        }

        public modZipClass getStopBooks(string vClientIDParam)
        {
            return ZipQuery("SELECT * FROM SlipDetail WHERE CCLIENTBOID = ? ORDER BY NBOOKNO, NSLIPNO", vClientIDParam);
        }

        public string SaveStopCheque(modStopCheckBook vmodStopCheckBook)
        {
            // Only Unused slips can be stopped.
            return MarkSlips(vmodStopCheckBook, "Stopped", "Unused");
        }

        public modZipClass getDISReason()
        {
            return ZipQuery("SELECT CCODE, CDESCRIPTION FROM Lookup WHERE CLOOKUPTYPE = 'DISReason'");
        }

        /// <summary>
        /// Gives a new status to the slips of the range that are in one of the statuses named, in the book of the account given.
        /// </summary>
        protected string MarkSlips(modStopCheckBook vSlips, string vStatus, string vFromStatuses)
        {
            // The reason is required before any slip is touched.
            if (string.IsNullOrWhiteSpace(vSlips.CREASON))
                throw Refuse("A reason is required");
            // The subquery yields the book only when it belongs to the account given, null and
            // empty treated alike, so a book of another client matches no slips. The source
            // statuses are tested with INSTR, which accepts a slip whose status appears within the
            // comma list.
            int vCount = ExecuteNonQuery("UPDATE Slip SET CSTATUS = ?, CREASON = ?, DSTATUSDATE = ? WHERE NBOOKNO = (SELECT NBOOKNO FROM SlipBook WHERE NBOOKNO = ? AND IFNULL(CCLIENTBOID, '') = IFNULL(?, '')) "
                + "AND NSLIPNO BETWEEN ? AND ? AND INSTR(?, CSTATUS) > 0", vStatus, vSlips.CREASON, DateTime.Now, vSlips.NBOOKNO, vSlips.CCLIENTBOID, vSlips.NFROMSLIPNO, vSlips.NTOSLIPNO, vFromStatuses);
            // Zero updated slips means the book, account, range or status did not match, and
            // nothing was changed.
            if (vCount == 0)
                throw Refuse("Book " + vSlips.NBOOKNO + " of " + vSlips.CCLIENTBOID + " has no " + vFromStatuses + " slips from " + vSlips.NFROMSLIPNO + " to " + vSlips.NTOSLIPNO);
            // For example, 5 slips set to Stopped give '5 slips stopped'.
            return vCount + " slips " + vStatus.ToLower();
        }
    }
}
