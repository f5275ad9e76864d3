/*
 * Reads an account with its holdings and enters the account's closure as an AccountClosure
 * instruction. The save checks run in a fixed order, and the first failure refuses the save: the
 * account must be Active, the reason must be a ClosureReason code of the lookup, no closure
 * instruction other than a rejected one may exist, and an account with any positive balance must
 * name a counter account.
 */
using System;
using Model;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllClientCloseInstruction : bllBase
    {
        public bllClientCloseInstruction(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getAllBOIDDetail(modClientCloseInstruction vmmodClientCloseInstruction)
        {
            ClientStatus(vmmodClientCloseInstruction.CCLIENTBOID);
            // The LEFT JOIN keeps one row, with null holding columns, for an account that has no
            // holdings. An account missing from ClientMaster yields no rows.
            return ZipQuery("SELECT c.CCLIENTBOID, c.CCLIENTNAME, c.CACCOUNTSTATUS, h.CISINCODE, h.NFREEBALANCE, h.NPLEDGEBALANCE, h.NLOCKINBALANCE FROM ClientMaster c "
                + "LEFT JOIN Holding h ON h.CCLIENTBOID = c.CCLIENTBOID WHERE c.CCLIENTBOID = ?", vmmodClientCloseInstruction.CCLIENTBOID);
        }

        /// <summary>
        /// Enters the closure of an active account for a closure reason; an account that holds securities needs the account they move to.
        /// </summary>
        public string saveClientCloseInstruction(modClientCloseInstruction vmmodClientCloseInstruction)
        {
            modClientCloseInstruction v = vmmodClientCloseInstruction;
            // For an account that is not Active, ClientStatus runs a second time to build the
            // message, so a status of "Closed" reads "Account X is closed".
            if (ClientStatus(v.CCLIENTBOID) != "Active")
                throw Refuse("Account " + v.CCLIENTBOID + " is " + ClientStatus(v.CCLIENTBOID).ToLower());
            // A null reason code is sent as "", which matches no lookup row, so a missing reason
            // gets the same refusal as an unknown one.
            if (Convert.ToInt64(ExecuteScalar("SELECT COUNT(*) FROM Lookup WHERE CLOOKUPTYPE = 'ClosureReason' AND CCODE = ?", v.CREASONCODE ?? "")) == 0)
                throw Refuse("A closure reason is required");
            // Rejected closure instructions are not counted, so a closure can be entered again
            // once the earlier one has been rejected.
            if (Convert.ToInt64(ExecuteScalar("SELECT COUNT(*) FROM Instruction WHERE CCLIENTBOID = ? AND NINSTRUCTIONTYPE = ? AND CSTATUS <> 'Rejected'", v.CCLIENTBOID, (int)InstructionType.AccountClosure)) > 0)
                throw Refuse("Account " + v.CCLIENTBOID + " already has a closure instruction");
            // The holdings count runs only when no counter account is given. A holding row whose
            // free, pledge and lock-in balances add up to zero does not count.
            if (string.IsNullOrWhiteSpace(v.CCOUNTERBOID) && Convert.ToInt64(ExecuteScalar("SELECT COUNT(*) FROM Holding WHERE CCLIENTBOID = ? AND NFREEBALANCE + NPLEDGEBALANCE + NLOCKINBALANCE > 0", v.CCLIENTBOID)) > 0)
                throw Refuse("Account " + v.CCLIENTBOID + " holds securities: the account they move to is required");
            // Type, status and maker are set here over any values the caller sent. The execution
            // date takes the closure date.
            v.NINSTRUCTIONTYPE = InstructionType.AccountClosure;
            v.CSTATUS = "Entered";
            v.CENTEREDBY = _CurrentUser.LoginName;
            v.DEXECUTIONDATE = v.DCLOSUREDATE;
            WriteRecord("Instruction", v);
            return "Record saved successfully";
        }
    }
}
