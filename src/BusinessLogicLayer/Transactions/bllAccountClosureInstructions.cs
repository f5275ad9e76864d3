/*
 * Manages an account's pending closure request and carries it out. SetProcedure adds, changes or
 * deletes the request after checking that the account is active and the reason is in the lookup.
 * getFinance and get941windowData show the balance and holdings to settle. SaveAccCloDxData moves
 * the holdings off market to the account the closure names, then verifies the transfers and the
 * closure. Both paths find the request through _Pending.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Model;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllAccountClosureInstructions : bllBase
    {
        /// <summary>
        /// Entered requests of the closure type for one BOID; verifying a request takes it out of
        /// this set.
        /// </summary>
        private const string _Pending = "SELECT * FROM Instruction WHERE NINSTRUCTIONTYPE = 16 AND CSTATUS = 'Entered' AND CCLIENTBOID = ?";

        public bllAccountClosureInstructions(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getTransferReasonDetails()
        {
            return ZipQuery("SELECT CCODE, CDESCRIPTION FROM Lookup WHERE CLOOKUPTYPE = 'ClosureReason'");
        }

        /// <summary>
        /// Adds, modifies or deletes the one pending closure request (type 16) of an active account: its reason, the account its holdings go to.
        /// </summary>
        public string SetProcedure(modAccountClosureInstructions vmodAccountClosureInstructions)
        {
            modAccountClosureInstructions r = vmodAccountClosureInstructions;
            if (ClientStatus(r.CCLIENTBOID) != "Active")
                throw Refuse("Account " + r.CCLIENTBOID + " is not active");
            // A missing or unknown reason code counts zero and is refused.
            if (Convert.ToInt64(ExecuteScalar("SELECT COUNT(*) FROM Lookup WHERE CLOOKUPTYPE = 'ClosureReason' AND CCODE = ?", r.CREASONCODE)) == 0)
                throw Refuse("A closure reason is required");
            DataTable dt = GetDataTable(_Pending, r.CCLIENTBOID);
            // Add needs no pending request. Modify and Delete need the given id among the pending
            // ones; a null id converts to 0 and matches none. The refusal quotes the first column
            // of the first pending row.
            if (r.Action == Model.Settings.Action.Add ? dt.Rows.Count > 0 : dt.Select("NINSTRUCTIONID = " + Convert.ToInt64(r.NINSTRUCTIONID)).Length == 0)
                throw Refuse("Account " + r.CCLIENTBOID + (dt.Rows.Count > 0 ? " has closure request " + dt.Rows[0][0] + " pending" : " has no closure request pending"));
            r.NINSTRUCTIONTYPE = InstructionType.AccountClosure;
            // An execution date left empty becomes today.
            r.DEXECUTIONDATE = r.DEXECUTIONDATE ?? DateTime.Today;
            r.CENTEREDBY = _CurrentUser.LoginName;
            return SaveRecord("Instruction", "NINSTRUCTIONID", r, r.Action);
        }

        public modZipClass EditAccDetails(modAccountClosureInstructions vmodAccountClosureInstructions)
        {
            return ZipWithSerialization(Match("InstructionDetail", vmodAccountClosureInstructions, "NINSTRUCTIONTYPE = 16"));
        }

        public modZipClass getFinance(modAccountClosureInstructions vmodAccountClosureInstructions)
        {
            // TOTAL gives 0.0 when the BOID has no entries. A positive NBALANCE is what
            // SaveAccCloDxData refuses.
            return ZipQuery("SELECT TOTAL(NDEBIT) AS NDEBIT, TOTAL(NCREDIT) AS NCREDIT, TOTAL(NDEBIT) - TOTAL(NCREDIT) AS NBALANCE FROM Ledger WHERE CCLIENTBOID = ?", vmodAccountClosureInstructions.CCLIENTBOID);
        }

        public modZipClass get941windowData(modClient vmodClient)
        {
            // Only holdings with some free, pledged or locked-in balance. The LEFT JOIN keeps
            // holdings whose ISIN is unknown, with a null name.
            return ZipQuery("SELECT h.*, s.CISINNAME FROM Holding h LEFT JOIN ISIN s ON s.CISINCODE = h.CISINCODE WHERE h.CCLIENTBOID = ? AND NFREEBALANCE + NPLEDGEBALANCE + NLOCKINBALANCE > 0",
                vmodClient.CCLIENTBOID);
        }

        /// <summary>
        /// Executes the pending closure of the rows' account: each row's quantity goes off market to the closure's account, then the closure
        /// is verified, which closes the account. Refused while the account owes on its ledger.
        /// </summary>
        public string SaveAccCloDxData(List<mod941window> vlst, string vremark)
        {
            // The BOID comes from the first row and every transfer is written under it; an empty
            // list gives null.
            string vBOID = vlst.Select(r => r.CCLIENTBOID).FirstOrDefault();
            modInstruction c = GetRecord<modInstruction>("Account " + vBOID + " has no closure request pending", _Pending, vBOID);
            // Debits above credits refuse; a zero or credit balance passes.
            if (Convert.ToDouble(ExecuteScalar("SELECT TOTAL(NDEBIT) - TOTAL(NCREDIT) FROM Ledger WHERE CCLIENTBOID = ?", vBOID)) > 0)
                throw Refuse("Account " + vBOID + " owes on its ledger");
            // Rows of zero quantity are skipped. Each transfer points back to the closure through
            // NREFINSTRUCTIONID.
            List<modInstruction> vTransfers = vlst.Where(r => r.NQUANTITY > 0).Select(r => new modInstruction { NINSTRUCTIONTYPE = InstructionType.OffMarket, CCLIENTBOID = vBOID,
                CISINCODE = r.CISINCODE, NQUANTITY = r.NQUANTITY, CCOUNTERBOID = c.CCOUNTERBOID, DEXECUTIONDATE = DateTime.Today, NREFINSTRUCTIONID = c.NINSTRUCTIONID, CREMARKS = vremark }).ToList();
            // Checked before Atomic, so nothing is written when the closure names no receiving
            // account.
            if (vTransfers.Count > 0 && c.CCOUNTERBOID == null)
                throw Refuse("The closure names no account for the holdings");
            return Atomic(() =>
            {
                if (vTransfers.Count > 0)
                    SaveInstructions(vTransfers, Model.Settings.Action.Add);
                // Verifies every entered instruction pointing to the closure: the ones just added
                // and any left from an earlier call. The return of each change is not checked.
                foreach (DataRow dr in GetDataTable("SELECT NINSTRUCTIONID FROM Instruction WHERE NREFINSTRUCTIONID = ?", c.NINSTRUCTIONID).Rows)
                    SetInstructionStatus((long)dr[0], "Entered", "Verified");
                // The closure is verified last, after its transfers.
                SetInstructionStatus(c.NINSTRUCTIONID.Value, "Entered", "Verified");
                return "Account " + vBOID + " closed";
            });
        }
    }
}
