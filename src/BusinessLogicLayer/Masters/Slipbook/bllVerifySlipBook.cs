/*
 * Lists assigned books not yet verified and marks a book verified under the current login.
 */
using System;
using Model.Masters.Slipbook;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.Slipbook
{
    public class bllVerifySlipBook : bllBase
    {
        public bllVerifySlipBook(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getVerifyBooks(DateTime vFromDate, DateTime vToDate)
        {
            // Whole days are covered: the range runs from the start of the from date to before the
            // day after the to date, so a book assigned at any time on the to date is included.
            return ZipQuery("SELECT * FROM SlipBook WHERE CCLIENTBOID IS NOT NULL AND CVERIFIED = 'N' AND DASSIGNDATE >= ? AND DASSIGNDATE < ? ORDER BY NBOOKNO", vFromDate.Date, vToDate.Date.AddDays(1));
        }

        public string SaveVerifyBook(modVerifySlipBook vmodVerifySlipBook)
        {
            // Only an assigned, unverified book is updated, so verifying the same book twice
            // changes zero rows and is refused.
            if (ExecuteNonQuery("UPDATE SlipBook SET CVERIFIED = 'Y', CVERIFIEDBY = ? WHERE NBOOKNO = ? AND CCLIENTBOID IS NOT NULL AND CVERIFIED = 'N'", _CurrentUser.LoginName, vmodVerifySlipBook.NBOOKNO) == 0)
                throw Refuse("Book " + vmodVerifySlipBook.NBOOKNO + " is not assigned or is already verified");
            return "Book " + vmodVerifySlipBook.NBOOKNO + " verified";
        }
    }
}
