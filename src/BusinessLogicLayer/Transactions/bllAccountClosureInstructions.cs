using System;
using System.Collections.Generic;
using System.Linq;
using Model;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllAccountClosureInstructions : bllBase
    {
        public bllAccountClosureInstructions(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getTransferReasonDetails()
        {
            return ZipQuery("SELECT CCODE, CDESCRIPTION FROM Lookup WHERE CLOOKUPTYPE = 'ClosureReason' ORDER BY CCODE");
        }

        /// <summary>
        /// Adds, modifies or deletes the closure request of an active account: its reason, the account its holdings go to, remarks. One may be pending.
        /// </summary>
        public string SetProcedure(modAccountClosureInstructions vmodAccountClosureInstructions)
        {
            modAccountClosureInstructions r = vmodAccountClosureInstructions;
            if (ClientStatus(r.CCLIENTBOID) != "Active")
                throw Refuse("Account " + r.CCLIENTBOID + " is not active");
            if (Convert.ToInt64(ExecuteScalar("SELECT COUNT(*) FROM Lookup WHERE CLOOKUPTYPE = 'ClosureReason' AND CCODE = ?", r.CREASONCODE)) == 0)
                throw Refuse("A closure reason is required");
            object vPending = ExecuteScalar("SELECT NINSTRUCTIONID FROM Instruction WHERE CCLIENTBOID = ? AND NINSTRUCTIONTYPE = ? AND CSTATUS = 'Entered'", r.CCLIENTBOID, (int)InstructionType.AccountClosure);
            if (r.Action == Model.Settings.Action.Add && vPending != null)
                throw Refuse("Account " + r.CCLIENTBOID + " has closure request " + vPending + " pending");
            if (r.Action != Model.Settings.Action.Add && !Equals(vPending, r.NINSTRUCTIONID))
                throw Refuse("Closure request " + r.NINSTRUCTIONID + " is not pending for " + r.CCLIENTBOID);
            r.NINSTRUCTIONTYPE = InstructionType.AccountClosure;
            r.DEXECUTIONDATE = r.DEXECUTIONDATE ?? DateTime.Today;
            r.CSTATUS = "Entered";
            r.CENTEREDBY = _CurrentUser.LoginName;
            return SaveRecord("Instruction", "NINSTRUCTIONID", r, r.Action);
        }

        public modZipClass EditAccDetails(modAccountClosureInstructions vmodAccountClosureInstructions)
        {
            return ZipWithSerialization(Match("InstructionDetail", vmodAccountClosureInstructions, "NINSTRUCTIONTYPE = ?", (int)InstructionType.AccountClosure));
        }

        /// <summary>
        /// The account's ledger: its debits, credits and the balance it owes.
        /// </summary>
        public modZipClass getFinance(modAccountClosureInstructions vmodAccountClosureInstructions)
        {
            return ZipQuery("SELECT ? AS CCLIENTBOID, TOTAL(NDEBIT) AS NDEBIT, TOTAL(NCREDIT) AS NCREDIT, TOTAL(NDEBIT) - TOTAL(NCREDIT) AS NBALANCE FROM Ledger WHERE CCLIENTBOID = ?",
                vmodAccountClosureInstructions.CCLIENTBOID, vmodAccountClosureInstructions.CCLIENTBOID);
        }

        /// <summary>
        /// The balances the account still holds, which its closure transfers.
        /// </summary>
        public modZipClass get941windowData(modClient vmodAccountClosureInstructions)
        {
            ClientStatus(vmodAccountClosureInstructions.CCLIENTBOID);
            return ZipQuery("SELECT h.*, s.CISINNAME FROM Holding h LEFT JOIN ISIN s ON s.CISINCODE = h.CISINCODE WHERE h.CCLIENTBOID = ? AND IFNULL(NFREEBALANCE, 0) + IFNULL(NPLEDGEBALANCE, 0) + IFNULL(NLOCKINBALANCE, 0) > 0",
                vmodAccountClosureInstructions.CCLIENTBOID);
        }

        /// <summary>
        /// Executes the pending closure of the account the rows name: each row with a quantity transfers it off market to the closure's account,
        /// then the closure is verified, which closes the account. Refused while the account owes on its ledger or still holds securities.
        /// </summary>
        public string SaveAccCloDxData(List<mod941window> vlst, string vremark)
        {
            string vBOID = vlst.Select(r => r.CCLIENTBOID).FirstOrDefault();
            modInstruction vClosure = GetRecord<modInstruction>("Account " + vBOID + " has no closure request pending",
                "SELECT * FROM Instruction WHERE CCLIENTBOID = ? AND NINSTRUCTIONTYPE = ? AND CSTATUS = 'Entered'", vBOID, (int)InstructionType.AccountClosure);
            double vOwed = Convert.ToDouble(ExecuteScalar("SELECT TOTAL(NDEBIT) - TOTAL(NCREDIT) FROM Ledger WHERE CCLIENTBOID = ?", vBOID));
            if (vOwed > 0)
                throw Refuse("Account " + vBOID + " owes " + vOwed + ": settle it before closing the account");
            List<modInstruction> vTransfers = vlst.Where(r => r.NQUANTITY > 0).Select(r => new modInstruction { NINSTRUCTIONTYPE = InstructionType.OffMarket, CCLIENTBOID = vBOID, CISINCODE = r.CISINCODE,
                NQUANTITY = r.NQUANTITY, CCOUNTERBOID = vClosure.CCOUNTERBOID, DEXECUTIONDATE = DateTime.Today, NREFINSTRUCTIONID = vClosure.NINSTRUCTIONID, CREASONCODE = vClosure.CREASONCODE, CREMARKS = vremark }).ToList();
            if (vTransfers.Count > 0 && string.IsNullOrWhiteSpace(vClosure.CCOUNTERBOID))
                throw Refuse("The closure of " + vBOID + " names no account to transfer its holdings to");
            return Atomic(() =>
            {
                if (vTransfers.Count > 0)
                    SaveInstructions(vTransfers, Model.Settings.Action.Add);
                foreach (object vID in GetDataTable("SELECT NINSTRUCTIONID FROM Instruction WHERE NREFINSTRUCTIONID = ? AND CSTATUS = 'Entered'", vClosure.NINSTRUCTIONID).Rows.Cast<System.Data.DataRow>().Select(dr => dr[0]))
                    SetInstructionStatus((long)vID, "Entered", "Verified");
                SetInstructionStatus(vClosure.NINSTRUCTIONID.Value, "Entered", "Verified");
                return "Account " + vBOID + " closed";
            });
        }
    }
}
