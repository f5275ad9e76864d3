/*
 * Handles internal rejection of slips: it reads a slip and the instructions on it, rejects the
 * slip with a code from the rejection master along with its entered instructions, and searches
 * rejected slips by date. The save runs its checks first. Then, inside Atomic, it moves every
 * instruction that is not already rejected from Entered to Rejected before marking the slip.
 */
using System;
using System.Data;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllInternalRejection : bllBase
    {
        public bllInternalRejection(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getRejctionSerialDetail(long? vSlipno, string vtag)
        {
            string vStatus;
            // The slip is found by number and book tag, with no prefix.
            return ZipWithSerialization(Slip(vSlipno, vtag, null, out vStatus));
        }

        /// <summary>
        /// The instructions written on the slip, which its rejection rejects too.
        /// </summary>
        public modZipClass getRejectionDetail(long? vSLIPNO, string vtag)
        {
            string vStatus;
            DataRow d = Slip(vSLIPNO, vtag, null, out vStatus).Rows[0];
            // The account and prefix come from the slip row. IFNULL on both sides lets slips
            // without a prefix match their instructions.
            return ZipQuery("SELECT * FROM InstructionDetail WHERE CCLIENTBOID = ? AND NSLIPNO = ? AND IFNULL(CPREFIX, '') = IFNULL(?, '')", d["CCLIENTBOID"], d["NSLIPNO"], d["CPREFIX"]);
        }

        /// <summary>
        /// Rejects a slip with a rejection code of the master, and the instructions entered on it; refused once one is verified.
        /// </summary>
        public string SaveInternalRejection(modInternalRejection vmodInternalRejection)
        {
            string vStatus;
            DataRow d = Slip(vmodInternalRejection.NSLIPNO, vmodInternalRejection.CSLIPBOOKTAG, vmodInternalRejection.CPREFIX, out vStatus).Rows[0];
            string vSlip = "Slip " + d["CPREFIX"] + d["NSLIPNO"];
            // Only an Unused or Used slip can be rejected. A slip that is already rejected, for
            // example, reads "Slip A12 is rejected".
            if (vStatus != "Unused" && vStatus != "Used")
                throw Refuse(vSlip + " is " + vStatus.ToLower());
            // A null code is sent as "" and so fails the master check.
            if (!Exists("Rejection", "CREJECTIONCODE", vmodInternalRejection.CREJECTIONCODE ?? ""))
                throw Refuse("A rejection code of the rejection master is required");
            return Atomic(() =>
            {
                // A zero result for an instruction that is not Entered, such as a verified one,
                // stops the loop with a refusal.
                foreach (DataRow r in GetDataTable("SELECT NINSTRUCTIONID FROM Instruction WHERE CCLIENTBOID = ? AND NSLIPNO = ? AND IFNULL(CPREFIX, '') = IFNULL(?, '') AND CSTATUS <> 'Rejected'", d["CCLIENTBOID"], d["NSLIPNO"], d["CPREFIX"]).Rows)
                    if (SetInstructionStatus((long)r[0], "Entered", "Rejected", vmodInternalRejection.CREJECTIONCODE) == 0)
                        throw Refuse(vSlip + " has instructions verified");
                // The slip is marked last, so it is updated only after every instruction on it has
                // passed.
                ExecuteNonQuery("UPDATE Slip SET CSTATUS = 'Rejected', CREASON = ?, DSTATUSDATE = ? WHERE NBOOKNO = ? AND NSLIPNO = ?", vmodInternalRejection.CREJECTIONCODE, DateTime.Now, d["NBOOKNO"], d["NSLIPNO"]);
                return vSlip + " rejected";
            });
        }

        public modZipClass getSearchDetails(DateTime vStartDate, DateTime vEndDate, string vBooktype)
        {
            // A null or empty book type matches every book, and both date ends cover whole days.
            return ZipQuery("SELECT * FROM SlipRecord WHERE CSTATUS = 'Rejected' AND date(DSTATUSDATE) BETWEEN date(?) AND date(?) AND IFNULL(?, '') IN ('', CSLIPBOOKTAG)", vStartDate, vEndDate, vBooktype);
        }
    }
}
