/*
 * Lists the slips of instructions executed on a given date with their scan details, and records
 * scan results for a list of slips inside one Atomic call. Each scan's serial number, the prefix
 * joined to the slip number, is resolved to its slip's book and slip number. A receipt row is
 * created when missing, then file, status, reason, image and annexure count are written. The list
 * is returned with its defaults filled in.
 */
using System;
using System.Data;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllInstructionsScan : bllBase
    {
        public bllInstructionsScan(modUsers vUser)
            : base(vUser)
        {
        }

        /// <summary>
        /// The slips of the instructions of an execution date, each with its scan's file, status and reason.
        /// </summary>
        public modZipClass GetInstrutionsDetails(InstructionsScanParam vInstructionsScanParam)
        {
            // DISTINCT is needed because a slip with several instructions joins once per
            // instruction. The serial is the prefix (empty when null) followed by the number, so
            // prefix "A" and slip 12 give "A12".
            return ZipQuery("SELECT DISTINCT r.CCLIENTBOID, IFNULL(r.CPREFIX, '') || r.NSLIPNO AS CSERIALNO, r.CSCANSTATUS AS CSTATUS, r.CSCANREASON AS CREASON, r.CSCANFILE AS CFILENAME FROM SlipRecord r "
                + "JOIN Instruction i ON i.CCLIENTBOID = r.CCLIENTBOID AND i.NSLIPNO = r.NSLIPNO AND IFNULL(i.CPREFIX, '') = IFNULL(r.CPREFIX, '') WHERE date(i.DEXECUTIONDATE) = date(?)", vInstructionsScanParam.DEXECUTIONDATE);
        }

        /// <summary>
        /// Keeps each slip's scan (its image where one was made) with its status; a slip with no page is Failed.
        /// </summary>
        public modZipClass SetInstrutionsDetails(InstructionsScanParam vInstructionsScanParam)
        {
            return Atomic(() =>
            {
                foreach (modInstructionsScan r in vInstructionsScanParam.INSTRUCTIONLIST)
                {
                    // Only slips with at least one instruction entered qualify, and the first
                    // matching row is used.
                    DataTable dt = GetDataTable("SELECT NBOOKNO, NSLIPNO FROM SlipRecord WHERE IFNULL(CPREFIX, '') || NSLIPNO = ? AND NENTERED > 0", r.CSERIALNO);
                    if (dt.Rows.Count == 0)
                        throw Refuse("Slip " + r.CSERIALNO + " holds no instruction");
                    // The reason is set before the status because it tests the status as received.
                    // In the other order the status would already be "Failed" and the reason "No
                    // scanned page" would never be set.
                    r.CREASON = r.CSTATUS == null ? "No scanned page" : r.CREASON;
                    r.CSTATUS = r.CSTATUS ?? "Failed";
                    ExecuteNonQuery("INSERT OR IGNORE INTO SlipReceipt (NBOOKNO, NSLIPNO) VALUES (?, ?)", dt.Rows[0][0], dt.Rows[0][1]);
                    // The scan date is set only when an image is given, so a scan without an image
                    // keeps a null scan date.
                    WriteRecord("SlipReceipt", new { PSCAN = r.PSCANNEDIMAGE, DSCANDATE = r.PSCANNEDIMAGE == null ? (DateTime?)null : DateTime.Now, CSCANFILE = r.CFILENAME, CSCANSTATUS = r.CSTATUS,
                        CSCANREASON = r.CREASON, NNOOFANNEXURE = r.NNOOFANNEXURE }, "NBOOKNO = ? AND NSLIPNO = ?", dt.Rows[0][0], dt.Rows[0][1]);
                }
                // Returns the caller's list with the Failed status and reason filled in where no
                // status was given.
                return ZipWithSerialization(vInstructionsScanParam.INSTRUCTIONLIST);
            });
        }
    }
}
