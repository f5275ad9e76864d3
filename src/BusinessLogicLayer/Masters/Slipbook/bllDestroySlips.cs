/*
 * Lists slips that are unused or stopped and marks a range of them destroyed through the inherited
 * MarkSlips.
 */
using System;
using Model.Masters.Slipbook;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.Slipbook
{
    public class bllDestroySlips : bllStopCheckBook
    {
        public bllDestroySlips(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getDestroySlips(modDestroySlips vmodDestroySlips)
        {
            // An empty client id or a book number of 0 drops that filter.
            return ZipQuery("SELECT * FROM SlipDetail WHERE CSTATUS IN ('Unused', 'Stopped') AND IFNULL(?, '') IN ('', CCLIENTBOID) AND ? IN (0, NBOOKNO) ORDER BY NBOOKNO, NSLIPNO",
                vmodDestroySlips.CCLIENTBOID, vmodDestroySlips.NBOOKNO);
        }

        public string SaveDestroySlip(modDestroySlips vmodDestroySlips)
        {
            // Both Unused and Stopped slips can be destroyed; MarkSlips tests each slip's status
            // against this comma list.
            return MarkSlips(vmodDestroySlips, "Destroyed", "Unused,Stopped");
        }
    }
}
