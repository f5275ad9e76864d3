/*
 * Issues DIS books that were never inwarded. For each book it first inwards a single book of the
 * given size, then assigns it to the account through the inherited SaveAssignSlipBook. It also
 * proposes the next free book and slip numbers for such a book.
 */
using System;
using System.Collections.Generic;
using Model.Masters.Slipbook;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.Slipbook
{
    public class bllDISwithoutInward : bllAutoDISIssuence
    {
        public bllDISwithoutInward(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getWithoutInBook(int vLeaves, string vSlipBookTag, string vpfx)
        {
            // Highest book 40 and highest end slip 500 for the prefix give book 41 starting at
            // slip 501, with null and empty prefixes treated alike. An empty table gives book 1
            // and slip 1.
            return ZipQuery("SELECT IFNULL(MAX(NBOOKNO), 0) + 1 AS NBOOKNO, ? AS CSLIPBOOKTAG, ? AS CPREFIX, ? AS NLEAVES, "
                + "IFNULL((SELECT MAX(NENDSLIPNO) FROM SlipBook WHERE IFNULL(CPREFIX, '') = IFNULL(?, '')), 0) + 1 AS NSTARTSLIPNO FROM SlipBook", vSlipBookTag, vpfx, vLeaves, vpfx);
        }

        public string SaveDISwithout(List<modAssignSlip> vmodlstWithoutIn)
        {
            using (bllSlipbookInward oInward = new bllSlipbookInward(_CurrentUser))
                foreach (modAssignSlip vBook in vmodlstWithoutIn)
                {
                    // ClientStatus is called on each account before its book is inwarded; its
                    // returned status is not used.
                    ClientStatus(vBook.CCLIENTBOID);
                    oInward.InsertUpdateSlipbookInward(new modSlipbookInward { CSLIPBOOKTAG = vBook.CSLIPBOOKTAG, CPREFIX = vBook.CPREFIX, NSTARTBOOKNO = vBook.NBOOKNO, NNOOFBOOKS = 1,
                        NSLIPSPERBOOK = vBook.NNOOFSLIPS, NSTARTSLIPNO = vBook.NSTARTSLIPNO, DINWARDDATE = vBook.DASSIGNDATE });
                    // The inward must come first, since assignment only updates an existing
                    // unassigned book.
                    SaveAssignSlipBook(vBook);
                }
            return vmodlstWithoutIn.Count + " books issued without inward";
        }

        public modZipClass getNewAccWithoutIn(DateTime? vfrdt, DateTime? vOpeningdt)
        {
            return NewAccounts(vfrdt, vOpeningdt);
        }
    }
}
