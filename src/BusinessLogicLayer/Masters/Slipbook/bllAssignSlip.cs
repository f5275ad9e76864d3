/*
 * Assigns inwarded DIS slip books to active client accounts and serves the lookups around that: a
 * client's books, the slips of a book and the books still free. A book counts as free while its
 * CCLIENTBOID is null, and assigning sets that column, so the same book cannot be assigned twice.
 */
using System;
using Model.Masters.Slipbook;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.Slipbook
{
    public class bllAssignSlip : bllBase
    {
        public bllAssignSlip(modUsers vUser)
            : base(vUser)
        {
        }

        /// <summary>
        /// The account status goes back through the out parameter along with the client's books of
        /// that tag.
        /// </summary>
        public modZipClass getClientSlipDetails(string vBOID, string vType, out string vAccountStatus)
        {
            vAccountStatus = ClientStatus(vBOID);
            return ZipQuery("SELECT * FROM SlipBook WHERE CCLIENTBOID = ? AND CSLIPBOOKTAG = ?", vBOID, vType);
        }

        public string SaveAssignSlipBook(modAssignSlip vmodAssignSlip)
        {
            if (ClientStatus(vmodAssignSlip.CCLIENTBOID) != "Active")
                throw Refuse("Account " + vmodAssignSlip.CCLIENTBOID + " is not active");
            // The update only touches a book with no client yet, so a book number that was never
            // inwarded or is already assigned changes zero rows and is refused.
            if (ExecuteNonQuery("UPDATE SlipBook SET CCLIENTBOID = ?, DASSIGNDATE = ? WHERE NBOOKNO = ? AND CCLIENTBOID IS NULL", vmodAssignSlip.CCLIENTBOID, vmodAssignSlip.DASSIGNDATE, vmodAssignSlip.NBOOKNO) == 0)
                throw Refuse("Book " + vmodAssignSlip.NBOOKNO + " is not inwarded or is already assigned");
            return "Book " + vmodAssignSlip.NBOOKNO + " assigned to " + vmodAssignSlip.CCLIENTBOID;
        }

        public modZipClass getBookDetails(long vBookno, string vSlipBookTag, string vDisFormat)
        {
            // A null DIS format matches every format, since SQLite's IS treats CDISFORMAT IS
            // CDISFORMAT as true even for a null column; a given format must match exactly.
            return ZipQuery("SELECT * FROM SlipDetail WHERE NBOOKNO = ? AND CSLIPBOOKTAG = ? AND CDISFORMAT IS IFNULL(?, CDISFORMAT) ORDER BY NSLIPNO", vBookno, vSlipBookTag, vDisFormat);
        }

        public modZipClass getBooknoHelp(string vSlipbookTag, string vDisFormat)
        {
            return ZipQuery("SELECT NBOOKNO, CPREFIX, NSTARTSLIPNO, NENDSLIPNO FROM SlipBook WHERE CCLIENTBOID IS NULL AND CSLIPBOOKTAG = ? AND CDISFORMAT IS IFNULL(?, CDISFORMAT) ORDER BY NBOOKNO", vSlipbookTag, vDisFormat);
        }
    }
}
