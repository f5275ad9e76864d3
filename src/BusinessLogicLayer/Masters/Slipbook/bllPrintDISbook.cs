/*
 * Gathers the data to print a range of DIS books: each book of the tag in the from-to range, with
 * its holders' names and address.
 */
using System;
using Model.Masters.Slipbook;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.Slipbook
{
    public class bllPrintDISbook : bllBase
    {
        public bllPrintDISbook(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getPDISBookDetails(modPrintDISBookParam vmmod)
        {
            // The inner join leaves out books not yet assigned to a client.
            return ZipQuery("SELECT b.*, c.CCLIENTNAME, c.CSECONDHOLDERNAME, c.CTHIRDHOLDERNAME, c.CCLIENTADDRESS1, c.CCLIENTADDRESS2, c.CCLIENTADDRESS3, c.CCLIENTADDRESS4, c.CCLIENTPINCODE "
                + "FROM SlipBook b JOIN ClientMaster c ON c.CCLIENTBOID = b.CCLIENTBOID WHERE b.CSLIPBOOKTAG = ? AND b.NBOOKNO BETWEEN ? AND ? ORDER BY b.NBOOKNO", vmmod.CSLIPBOOKTAG, vmmod.NFROMBOOKNO, vmmod.NTOBOOKNO);
        }
    }
}
