/*
 * Finds slips that instructions used but that have no scan yet within a date range, and stores
 * scanned images for a list of slips inside one Atomic call. For each slip, the code looks it up,
 * checks it against the account and image given, creates its SlipReceipt row when none exists, and
 * then writes the image and scan date.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllDISscanInstruction : bllBase
    {
        public bllDISscanInstruction(modUsers vUser)
            : base(vUser)
        {
        }

        /// <summary>
        /// The slips used by instructions in the period whose image is not yet scanned.
        /// </summary>
        public modZipClass getDisScanRefresh(modDISscanInstructionParam vmmod)
        {
            // DSCANDATE IS NULL leaves out slips already scanned. Results are ordered by account
            // and then slip number.
            return ZipQuery("SELECT * FROM SlipRecord WHERE CSTATUS = 'Used' AND DSCANDATE IS NULL AND date(DSTATUSDATE) BETWEEN date(?) AND date(?) ORDER BY CCLIENTBOID, NSLIPNO", vmmod.DFROMDATE, vmmod.DTODATE);
        }

        public string SaveDisScanDetails(List<modDISscanInstruction> vmodParam)
        {
            // The whole loop runs inside Atomic, and the first refusal ends it with that refusal's
            // message.
            return Atomic(() =>
            {
                string vStatus;
                foreach (modDISscanInstruction r in vmodParam)
                {
                    DataRow d = Slip(r.NSLIPNO, null, r.CPREFIX, out vStatus).Rows[0];
                    // A slip whose stored account differs from the one the row gives, or a row
                    // with no image, is refused.
                    if ((string)d["CCLIENTBOID"] != r.CCLIENTBOID || r.PSCAN == null)
                        throw Refuse("Slip " + r.CPREFIX + r.NSLIPNO + " of account " + r.CCLIENTBOID + " needs its image");
                    // INSERT OR IGNORE adds a receipt row for the book and slip without failing
                    // when one is already there, so the update below has a row to write to.
                    ExecuteNonQuery("INSERT OR IGNORE INTO SlipReceipt (NBOOKNO, NSLIPNO) VALUES (?, ?)", d["NBOOKNO"], r.NSLIPNO);
                    WriteRecord("SlipReceipt", new { PSCAN = r.PSCAN, DSCANDATE = DateTime.Now }, "NBOOKNO = ? AND NSLIPNO = ?", d["NBOOKNO"], r.NSLIPNO);
                }
                // The count is the length of the list, since every slip either saved or stopped
                // the loop.
                return vmodParam.Count + " slips scanned";
            });
        }
    }
}
