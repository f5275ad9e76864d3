/*
 * Looks up account and rights data for the current user: a client's signature, other accounts
 * holding a PAN once the PAN has passed a debarment check, and the user's rights on one menu
 * option, each answered as a zipped table.
 */
using System;
using Model.Settings;
using Model.User;
using System.Data;
using Model;

namespace BusinessLogicLayer
{
    public class bllHelper : bllBase
    {
        /// <summary>
        /// The user of the running call, set by each service.
        /// </summary>
        public static modUsers _User;

        public bllHelper(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetSignature(string vClientBOID, string vInstructionID)
        {
            // ClientStatus is called on the account before the signature query, so whatever it
            // checks happens before anything is read.
            ClientStatus(vClientBOID);
            return ZipQuery("SELECT CCLIENTBOID, CCLIENTNAME, PSIGNATURE FROM ClientMaster WHERE CCLIENTBOID = ?", vClientBOID);
        }

        public modZipClass FillClientPanCard(string vPanCard, string vBOID)
        {
            // A debarred PAN stops the lookup with its order number. Otherwise the PAN may match
            // any of the three holder columns, and IFNULL makes a null BOID exclude no account.
            object vOrder = ExecuteScalar("SELECT CORDERNO FROM Debarred WHERE CPAN = ?", vPanCard);
            if (vOrder != null)
                throw Refuse("PAN " + vPanCard + " is debarred by order " + vOrder);
            return ZipQuery("SELECT CCLIENTBOID, CCLIENTNAME, CPAN FROM ClientMaster WHERE ? IN (CPAN, CSECONDHOLDERPAN, CTHIRDHOLDERPAN) AND CCLIENTBOID <> IFNULL(?, '')", vPanCard, vBOID);
        }

        public modZipClass CheckRoleOfUser(string vOptionName)
        {
            // The option matches either a menu code or a menu name; no row means no rights and
            // throws AccessFailed.
            DataTable dt = GetDataTable("SELECT m.CMENUNAME, r.CADD, r.CEDIT, r.CDELETE, r.CVIEW FROM UserRights r JOIN Menu m ON m.CMENUCODE = r.CMENUCODE WHERE r.CLOGINNAME = ? AND ? IN (m.CMENUCODE, m.CMENUNAME)",
                _CurrentUser.LoginName, vOptionName);
            if (dt.Rows.Count == 0)
                throw new CustomException(_CurrentUser.LoginName + " has no rights on " + vOptionName, "Default", ExceptionType.AccessFailed);
            return ZipWithSerialization(dt);
        }
    }
}
