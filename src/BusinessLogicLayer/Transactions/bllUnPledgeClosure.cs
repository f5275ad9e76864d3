/*
 * Looks up pledges for the unpledge screen and enters unpledge instructions against them. The two
 * lookups pass SQL conditions on the pledge alias p to the shared Pledges query and zip the rows
 * that come back. getSlipNumber refuses a slip unless its status is Unused. saveUnPledgeClosure
 * hands its row to SaveAgainstPledge, which finds the one matching pledge, checks the quantity
 * against its open balance, copies the pledge's identity onto the row, saves it as a new
 * instruction and answers the pledge as read again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Model;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllUnPledgeClosure : bllBase
    {
        public bllUnPledgeClosure(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getPledgeOrderInfo(modUnPledgeClosure vobjClosure, string vPledgeOrderNo)
        {
            // A null or empty account makes IFNULL give '', which is in the list, so any account
            // matches; otherwise only that account's pledge with this reference is returned.
            return ZipWithSerialization(Pledges("p.CREFERENCENO = ? AND IFNULL(?, '') IN ('', p.CCLIENTBOID)", vPledgeOrderNo, vobjClosure.CCLIENTBOID));
        }

        public modZipClass getPledgeDetailAccSlip(modUnPledgeClosure vobjUnpledge)
        {
            // Only the account's pledges that still have a positive balance are listed.
            return ZipWithSerialization(Pledges("p.CCLIENTBOID = ? AND NBALANCE > 0", vobjUnpledge.CCLIENTBOID));
        }

        public void getSlipNumber(long vSlipNumber)
        {
            string vStatus;
            // Only the status is used here; with status Used, for example, the refusal reads "Slip
            // 5 is used".
            Slip(vSlipNumber, null, null, out vStatus);
            if (vStatus != "Unused")
                throw Refuse("Slip " + vSlipNumber + " is " + vStatus.ToLower());
        }

        public modZipClass saveUnPledgeClosure(modUnPledgeClosure vobjClosure, out string vMSg)
        {
            return SaveAgainstPledge(vobjClosure, InstructionType.Unpledge, out vMSg);
        }

        /// <summary>
        /// Enters an unpledge or invocation (to the pledgee) of a pledge's open quantity or less; answers the pledge.
        /// </summary>
        protected modZipClass SaveAgainstPledge(modUnPledgeClosure vRow, InstructionType vType, out string vMessage)
        {
            // The pledge is found by either its instruction id or its reference number, and zero
            // or several rows are both refused.
            DataTable dt = Pledges("(p.NINSTRUCTIONID = ? OR p.CREFERENCENO = ?)", vRow.NREFINSTRUCTIONID, vRow.CREFERENCENO);
            if (dt.Rows.Count != 1)
                throw Refuse("There is no verified pledge " + vRow.CREFERENCENO + vRow.NREFINSTRUCTIONID);
            DataRow p = dt.Rows[0];
            double vOpen = Convert.ToDouble(p["NBALANCE"]);
            // A null quantity takes the whole open balance; with 100 open, null becomes 100, 40
            // passes, and 150 is refused below.
            vRow.NQUANTITY = vRow.NQUANTITY ?? vOpen;
            if (vRow.NQUANTITY > vOpen)
                throw Refuse("Pledge " + p["CREFERENCENO"] + " has only " + vOpen + " pledged");
            vRow.NINSTRUCTIONTYPE = vType;
            // The pledge's own id, reference, accounts and ISIN overwrite whatever the caller
            // sent, so the saved instruction always points at this pledge.
            vRow.NREFINSTRUCTIONID = (long)p["NINSTRUCTIONID"];
            vRow.CREFERENCENO = p["CREFERENCENO"] as string;
            vRow.CCLIENTBOID = p["CCLIENTBOID"] as string;
            vRow.CISINCODE = p["CISINCODE"] as string;
            vRow.CCOUNTERBOID = p["CCOUNTERBOID"] as string;
            vRow.DEXECUTIONDATE = vRow.DEXECUTIONDATE ?? DateTime.Today;
            vMessage = SaveInstructions(new List<modInstruction> { vRow }, Model.Settings.Action.Add);
            // The pledge is read again by its id after the save and answered to the caller.
            return ZipWithSerialization(Pledges("p.NINSTRUCTIONID = ?", vRow.NREFINSTRUCTIONID));
        }
    }
}
