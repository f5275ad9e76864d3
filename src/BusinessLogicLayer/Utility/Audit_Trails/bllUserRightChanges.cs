/*
 * Gives the user list and the history of user-rights changes, read from History rows of the
 * UserRights table whose JSON column CROW holds each saved rights row.
 */
using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Utility.Audit_Trails
{
    public class bllUserRightChanges : bllBase
    {
        public bllUserRightChanges(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getAllUsers()
        {
            return ZipQuery("SELECT CLOGINNAME, CUSERNAME FROM Users ORDER BY CLOGINNAME");
        }

        public modZipClass getUserRightsChangesDetails(modUserRightChanges vmodUserRightChanges, bool vEntireUser)
        {
            // When vEntireUser is true, the first test passes for every user; the end date gets a
            // day added and is compared with <, so a range ending on day D takes changes up to
            // midnight after D.
            return ZipQuery("SELECT CKEY AS CLOGINNAME, DMODIFIEDDATE, CMODIFIEDBY, json_extract(CROW, '$.CMENUCODE') AS CMENUCODE, json_extract(CROW, '$.CADD') AS CADD, json_extract(CROW, '$.CEDIT') AS CEDIT, "
                + "json_extract(CROW, '$.CDELETE') AS CDELETE, json_extract(CROW, '$.CVIEW') AS CVIEW FROM History WHERE CTABLENAME = 'UserRights' AND (? OR CKEY = ?) AND DMODIFIEDDATE >= ? AND DMODIFIEDDATE < ? ORDER BY NID",
                vEntireUser, vmodUserRightChanges.CLOGINNAME, vmodUserRightChanges.DFROMDATE.Date, vmodUserRightChanges.DTODATE.Date.AddDays(1));
        }
    }
}
