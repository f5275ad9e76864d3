/*
 * Handles an account's modification requests: reading them, prefilling a new one from the master
 * row, checking for conflicts and saving. ConfigClientModification refuses a second pending
 * request for an account. getClModifyValidation reports the same conflict, plus PAN clashes,
 * without refusing anything.
 */
using System;
using Model.Masters.SetupAccounts.BoAccounts;
using Model.Settings;
using Model.User;
using System.Linq;

namespace BusinessLogicLayer.Masters.SetupAccounts.BoAccounts
{
    public class bllClientModification : bllBase
    {
        public bllClientModification(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetClientModification(int vRequestNo, string vClientBOID)
        {
            return ZipQuery("SELECT * FROM ClientModification WHERE NREQUESTNO = ? AND CCLIENTBOID = ?", vRequestNo, vClientBOID);
        }

        public modZipClass GetClientModificationOnAdd(string vClientBOID)
        {
            ClientStatus(vClientBOID);
            // Only the columns both tables share are selected. LINQ Intersect keeps
            // ClientModification's column order and drops duplicates.
            return ZipQuery("SELECT " + string.Join(", ", Columns("ClientModification").Intersect(Columns("ClientMaster"))) + " FROM ClientMaster WHERE CCLIENTBOID = ?", vClientBOID);
        }

        public modZipClass GetClientModify()
        {
            return ZipQuery("SELECT * FROM ClientModification WHERE CSTATUS = 'Pending' ORDER BY NREQUESTNO");
        }

        public modZipClass GetClientModifyAccID(string vCLIENTBOID, int vRequestNo)
        {
            // A vRequestNo of 0 returns every request of the account; any other number returns
            // only that request.
            return ZipQuery("SELECT * FROM ClientModification WHERE CCLIENTBOID = ? AND ? IN (0, NREQUESTNO) ORDER BY NREQUESTNO", vCLIENTBOID, vRequestNo);
        }

        public modZipClass getClModifyValidation(modClModifyvalidaton vmodClModifyvalidaton)
        {
            // Each result row names one conflict: either the account's pending request number, or
            // another account that holds the same PAN. An empty result means there is neither.
            return ZipQuery("SELECT 'Pending request' AS CVALIDATION, NREQUESTNO AS CVALUE FROM ClientModification WHERE CCLIENTBOID = ? AND CSTATUS = 'Pending' "
                + "UNION ALL SELECT 'PAN held by', CCLIENTBOID FROM ClientMaster WHERE CPAN = ? AND CCLIENTBOID <> ?", vmodClModifyvalidaton.CCLIENTBOID, vmodClModifyvalidaton.CPAN, vmodClModifyvalidaton.CCLIENTBOID);
        }

        public string ConfigClientModification(modClientModofication vmodClientModofications)
        {
            ClientStatus(vmodClientModofications.CCLIENTBOID);
            // This gives the first pending request's number, or null when nothing is pending.
            object vPending = ExecuteScalar("SELECT NREQUESTNO FROM ClientModification WHERE CCLIENTBOID = ? AND CSTATUS = 'Pending'", vmodClientModofications.CCLIENTBOID);
            // Add requires that no request is pending. Edits and deletes must name the pending
            // request, so a request that is no longer pending cannot be changed.
            if (vmodClientModofications.Action == Model.Settings.Action.Add && vPending != null)
                throw Refuse("Account " + vmodClientModofications.CCLIENTBOID + " has request " + vPending + " pending");
            if (vmodClientModofications.Action != Model.Settings.Action.Add && !Equals(vPending, vmodClientModofications.NREQUESTNO))
                throw Refuse("Request " + vmodClientModofications.NREQUESTNO + " is not pending for " + vmodClientModofications.CCLIENTBOID);
            return SaveRecord("ClientModification", "NREQUESTNO", vmodClientModofications, vmodClientModofications.Action);
        }

        public bool GetExistRequestNo(string vRequestNoS)
        {
            return Exists("ClientModification", "NREQUESTNO", vRequestNoS);
        }

        /// <summary>
        /// Returns the code and description of Lookup rows of the given type; the two methods below
        /// each use a set type.
        /// </summary>
        public modZipClass GetClosureReasonType(string vReasonType)
        {
            return ZipQuery("SELECT CCODE, CDESCRIPTION FROM Lookup WHERE CLOOKUPTYPE = ?", vReasonType);
        }

        public modZipClass GetNameChangeReasonCode()
        {
            return ZipQuery("SELECT CCODE, CDESCRIPTION FROM Lookup WHERE CLOOKUPTYPE = 'NameChangeReason'");
        }

        public modZipClass GetChangeOfKartaReason()
        {
            return ZipQuery("SELECT CCODE, CDESCRIPTION FROM Lookup WHERE CLOOKUPTYPE = 'KartaChangeReason'");
        }
    }
}
