/*
 * Lists rejected demat requests and rejects requests named by number and rejection code. The remat
 * subclass reuses Reject and Rejected with its own type. Reject works on rows of strings, whether
 * read from an upload or built from models.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;
using Model.Settings;
using Model.Transactions.Demat;
using Model.User;

namespace BusinessLogicLayer.Transactions.Demat
{
    public class bllDematRejection : bllBase
    {
        public bllDematRejection(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getDematRejectionDetails(modDematRejectionReport vDemat)
        {
            return ZipWithSerialization(Match("InstructionDetail", vDemat, "NINSTRUCTIONTYPE = ? AND CSTATUS = 'Rejected' AND date(DVERIFIEDDATE) BETWEEN date(?) AND date(?)",
                (int)InstructionType.Demat, vDemat.DFROMDATE, vDemat.DTODATE));
        }

        /// <summary>
        /// The registrar's rejections in an uploaded file, each line a DRF number and a rejection code.
        /// </summary>
        public string SetDematRejection(string vFileName, string vAct)
        {
            // ReadUpload turns the file into rows of fields for Reject.
            return Reject(InstructionType.Demat, ReadUpload(vFileName));
        }

        public modZipClass getDematSavedDetails(string vboId, string vDRNNo, string vISINNo)
        {
            return Rejected(InstructionType.Demat, new { CCLIENTBOID = vboId, CREFERENCENO = vDRNNo, CISINCODE = vISINNo });
        }

        protected modZipClass Rejected(InstructionType vType, object vCriteria)
        {
            // Criteria may be null, as the remat listing passes.
            return ZipWithSerialization(Match("InstructionDetail", vCriteria, "NINSTRUCTIONTYPE = ? AND CSTATUS = 'Rejected'", (int)vType));
        }

        /// <summary>
        /// Rejects requests, each a number and a rejection code of the master, entered or approved (taking back what the approval moved).
        /// </summary>
        protected string Reject(InstructionType vType, IEnumerable<string[]> vRows)
        {
            // The rows run inside Atomic, so a refused line raises there. The count adds what each
            // line's status changes report.
            int vCount = Atomic(() => vRows.Sum(f =>
            {
                var dt = Request(vType, f[0], null);
                // A line with no second field is checked against an empty code.
                if (dt.Rows.Count == 0 || !Exists("Rejection", "CREJECTIONCODE", f.Length > 1 ? f[1] : ""))
                    throw Refuse("Request " + f[0] + " or its rejection code does not exist");
                long vID = (long)dt.Rows[0]["NINSTRUCTIONID"];
                // The request is tried from Entered and then from Verified, so it is rejected from
                // whichever status it holds.
                return SetInstructionStatus(vID, "Entered", "Rejected", f[1]) + SetInstructionStatus(vID, "Verified", "Rejected", f[1]);
            }));
            return vCount + " " + vType.ToString().ToLower() + " requests rejected";
        }
    }
}
