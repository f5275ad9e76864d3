/*
 * Base of the pledge screens: it lists pledges and holdings, saves pledge, unpledge, invocation
 * and re-pledge slips, and moves pledge instructions between statuses. Saves run SaveSlip inside
 * Atomic, then pass through Closing, which refuses a closing instruction that matches no verified
 * pledge. Status moves go through Step, which turns a step name into its from and to status, and
 * TakeStep, which applies the step line by line. PledgeTypes keeps the status queries to pledge
 * instruction types.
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
    public class bllPledgeRequest : bllBase
    {
        protected const string PledgeTypes = "NINSTRUCTIONTYPE IN (9, 10, 11, 17)";

        /// <summary>
        /// The steps of pledge instructions on the pledge screens, each from a status to the next.
        /// </summary>
        private static readonly Dictionary<string, string[]> _Steps = new Dictionary<string, string[]> { { "Verify", new[] { "Entered", "Verified" } },
            { "Reject", new[] { "Entered", "Rejected" } }, { "Unverify", new[] { "Verified", "Entered" } }, { "Return", new[] { "Verified", "Rejected" } } };

        public bllPledgeRequest(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getAllDetail(modPledgeRequest vmodPledgeRequest)
        {
            string vStatus;
            return SlipDetail(vmodPledgeRequest, out vStatus);
        }

        public modZipClass getAllRequriedDetail(modPledgeRequest vmodPledgeRequest)
        {
            return ZipWithSerialization(Pledges("p.CCLIENTBOID = ? AND NBALANCE > 0", vmodPledgeRequest.CCLIENTBOID));
        }

        public string savePledgeRequest(modPledgeRequest vmodPledgeRequest)
        {
            return Atomic(() => Closing(vmodPledgeRequest, SaveSlip(vmodPledgeRequest, vmodPledgeRequest.Action, InstructionType.Pledge, InstructionType.Unpledge, InstructionType.Invocation)));
        }

        public modZipClass getPledgeHoldingDetail(modPledgeRequest vmodPledgeRequest)
        {
            // A holding shows while any of it is free or pledged.
            return ZipQuery("SELECT h.*, i.CISINNAME FROM Holding h LEFT JOIN ISIN i ON i.CISINCODE = h.CISINCODE WHERE h.CCLIENTBOID = ? AND h.NFREEBALANCE + h.NPLEDGEBALANCE > 0", vmodPledgeRequest.CCLIENTBOID);
        }

        public modZipClass getAllPledgeRequest(int vFileType)
        {
            // Verified requests of the type that are not yet in a batch, in id order.
            return ZipQuery("SELECT * FROM Instruction WHERE NINSTRUCTIONTYPE = ? AND CSTATUS = 'Verified' AND NBATCHNO IS NULL ORDER BY NINSTRUCTIONID", vFileType);
        }

        public modZipClass getCustStatusCode(string vboid)
        {
            return getClientDetail(vboid);
        }

        public modZipClass getPledgeeDPName(string vdpid)
        {
            return getDPDetail(vdpid);
        }

        public modZipClass getBoid(string vboid)
        {
            return getClientDetail(vboid);
        }

        public modZipClass getRePledgeDetail(modPledgeConfirmation vmodPledgeConfirmation)
        {
            return ZipWithSerialization(Pledges("IFNULL(?, '') IN ('', p.CCOUNTERBOID) AND IFNULL(?, '') IN ('', p.CCLIENTBOID) AND NBALANCE > 0", vmodPledgeConfirmation.CCOUNTERBOID, vmodPledgeConfirmation.CCLIENTBOID));
        }

        /// <summary>
        /// Re-pledges (a part of) a verified pledge to a new pledgee; the holding stays pledged.
        /// </summary>
        public string saveRePledgeRequest(modPledgeConfirmation vmodPledgeConfirmation)
        {
            modPledgeConfirmation v = vmodPledgeConfirmation;
            // No row means there is no verified pledge with this id.
            DataTable dt = Pledges("p.NINSTRUCTIONID = ?", v.NREFINSTRUCTIONID);
            if (dt.Rows.Count == 0)
                throw Refuse("Pledge " + v.NREFINSTRUCTIONID + " is not verified");
            // The account and ISIN are taken from the pledge over any sent. A null quantity
            // re-pledges the whole balance, so a pledge with 250 left gives NQUANTITY 250.
            v.CCLIENTBOID = (string)dt.Rows[0]["CCLIENTBOID"];
            v.CISINCODE = (string)dt.Rows[0]["CISINCODE"];
            v.NQUANTITY = v.NQUANTITY ?? (double)dt.Rows[0]["NBALANCE"];
            // Always saved as an Add; Closing then checks the saved row against the pledge inside
            // the same Atomic call.
            return Atomic(() => Closing(v, SaveSlip(v, Model.Settings.Action.Add, InstructionType.RePledge)));
        }

        public modZipClass getDPDetail(string vdpid)
        {
            // A DP ID may name a BP or the company's own DP; UNION merges both and drops duplicate
            // rows.
            return ZipQuery("SELECT CBPID AS CDPID, CBPNAME AS CDPNAME FROM BP WHERE CBPID = ? UNION SELECT CDPID, CCOMPANYNAME FROM Company WHERE CDPID = ?", vdpid, vdpid);
        }

        public modZipClass getClientDetail(string vclid)
        {
            // Matches on the end of the BOID, so a client id alone finds the account under any DP
            // ID prefix.
            return ZipQuery("SELECT CCLIENTBOID, CCLIENTNAME, CACCOUNTSTATUS, CPAN FROM ClientMaster WHERE CCLIENTBOID LIKE '%' || ?", vclid);
        }

        /// <summary>
        /// Answers the message of a save, refusing an unpledge, invocation or re-pledge saved that closes more than a verified pledge of its account and ISIN has left.
        /// </summary>
        private string Closing(modSlipInstructions vSlip, string vSaved)
        {
            // A delete checks nothing, and a slip without Rows is checked as its own single
            // instruction. Each non-pledge row must match a pledge by id, account and ISIN.
            foreach (modInstruction r in vSlip.Action == Model.Settings.Action.Delete ? new List<modInstruction>() : vSlip.Rows ?? new List<modInstruction> { vSlip })
                if (r.NINSTRUCTIONTYPE != InstructionType.Pledge && Pledges("p.NINSTRUCTIONID = ? AND p.CCLIENTBOID = ? AND p.CISINCODE = ? AND NBALANCE >= 0", r.NREFINSTRUCTIONID, r.CCLIENTBOID, r.CISINCODE).Rows.Count == 0)
                    throw Refuse("Pledge " + r.NREFINSTRUCTIONID + " is not a verified pledge of " + r.CCLIENTBOID + " in " + r.CISINCODE + " with " + r.NQUANTITY + " left");
            return vSaved;
        }

        protected static string[] Step(string vAction)
        {
            string[] vStep;
            // A null name is looked up as empty, so it is refused like an unknown name instead of
            // making the dictionary throw.
            if (!_Steps.TryGetValue(vAction ?? "", out vStep))
                throw Refuse("There is no pledge step " + vAction);
            return vStep;
        }

        /// <summary>
        /// Takes pledge instructions (of the type given) a step on, each line an instruction id and, for a verification, the pledge sequence number
        /// or, for a rejection, the rejection code; the lines whose instruction is in another status stay as they are.
        /// </summary>
        protected string TakeStep(string vAction, IEnumerable<string[]> vLines, Pledge? vType)
        {
            string[] vStep = Step(vAction);
            // All lines run in one Atomic call, and the count sums SetInstructionStatus results
            // for the lines whose update matched.
            int vCount = Atomic(() => vLines.Sum(l =>
            {
                string vCode = l.Length > 1 ? l[1] : null;
                // A line without a code is tested as empty and refused.
                if (vStep[1] == "Rejected" && !Exists("Rejection", "CREJECTIONCODE", vCode ?? ""))
                    throw Refuse("A rejection code of the rejection master is required");
                // The UPDATE is the gate: it matches only an instruction in the from status, of a
                // pledge type and of vType when given (0 passes every type). Only a verification
                // writes its sequence number; others keep CREFERENCENO through IFNULL. A line that
                // matches nothing adds 0.
                return ExecuteNonQuery("UPDATE Instruction SET CREFERENCENO = IFNULL(?, CREFERENCENO) WHERE NINSTRUCTIONID = ? AND CSTATUS = ? AND " + PledgeTypes + " AND ? IN (0, NINSTRUCTIONTYPE)",
                    vStep[1] == "Verified" ? vCode : null, l[0], vStep[0], (int?)vType ?? 0) == 0 ? 0 : SetInstructionStatus(Convert.ToInt64(l[0]), vStep[0], vStep[1], vStep[1] == "Rejected" ? vCode : null);
            }));
            // Example: a Verify whose lines are all already Verified sums to 0 and is refused.
            if (vCount == 0)
                throw Refuse("None of the pledge instructions chosen is " + vStep[0].ToLower());
            return vCount + " pledge instructions " + vStep[1].ToLower();
        }
    }
}
