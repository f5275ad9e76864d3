/*
 * Finds accounts whose branch differs from their family's branch, saves corrected branch codes,
 * and then answers the mismatches that are still left.
 */
using System;
using System.Collections.Generic;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllBranchCodeMismatch : bllBase
    {
        public bllBranchCodeMismatch(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getBranchCodeMismatchDetails()
        {
            // The inner join skips accounts without a family, and a null branch on either side
            // makes <> not true, so such rows are not listed.
            return ZipQuery("SELECT c.CCLIENTBOID, c.CCLIENTNAME, c.CBRANCHCODE, c.CFAMILYCODE, f.CBRANCHCODE AS CFAMILYBRANCHCODE FROM ClientMaster c JOIN Family f ON f.CFAMILYCODE = c.CFAMILYCODE "
                + "WHERE f.CBRANCHCODE <> c.CBRANCHCODE ORDER BY c.CCLIENTBOID");
        }

        public modZipClass RectifyBranchCodeMismatch(List<modBranchCodeMismatch> vlist)
        {
            // Every branch code goes through Require before the first record is written.
            vlist.ForEach(vClient => Require("Branch", "CBRANCHCODE", vClient.CBRANCHCODE));
            // Each record is written to the ClientMaster row with its own BOID.
            vlist.ForEach(vClient => WriteRecord("ClientMaster", vClient, "CCLIENTBOID = ?", vClient.CCLIENTBOID));
            return getBranchCodeMismatchDetails();
        }
    }
}
