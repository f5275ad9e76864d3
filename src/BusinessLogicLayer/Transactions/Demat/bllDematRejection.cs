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
        /// The registrar's rejections from an uploaded file, each line a DRF number and a rejection code; the action Delete takes the rejections back.
        /// </summary>
        public string SetDematRejection(string vFileName, string vAct)
        {
            return Reject(InstructionType.Demat, ReadUpload(vFileName).Select(f => f.Concat(new[] { "" }).ToArray()), vAct == "Delete");
        }

        public modZipClass getDematSavedDetails(string vboId, string vDRNNo, string vISINNo)
        {
            return Rejected(InstructionType.Demat, vboId, vDRNNo, vISINNo);
        }

        /// <summary>
        /// The rejected requests of a type for an account, number and ISIN, each where given.
        /// </summary>
        protected modZipClass Rejected(InstructionType vType, string vBOID, string vNumber, string vISIN)
        {
            return ZipQuery("SELECT * FROM InstructionDetail WHERE NINSTRUCTIONTYPE = ? AND CSTATUS = 'Rejected' AND IFNULL(?, '') IN ('', CCLIENTBOID) AND IFNULL(?, '') IN ('', CREFERENCENO) AND IFNULL(?, '') IN ('', CISINCODE)",
                (int)vType, vBOID, vNumber, vISIN);
        }

        /// <summary>
        /// Rejects the requests of a type, each named by its number with a rejection code of the master, whether entered or approved (which takes back
        /// what the approval moved); or takes rejections back, to approved.
        /// </summary>
        protected string Reject(InstructionType vType, IEnumerable<string[]> vRows, bool vTakeBack)
        {
            int vCount = Atomic(() => vRows.Sum(f =>
            {
                var dt = Request(vType, f[0], null);
                if (dt.Rows.Count == 0)
                    throw Refuse("There is no " + vType.ToString().ToLower() + " request " + f[0]);
                long vID = (long)dt.Rows[0]["NINSTRUCTIONID"];
                if (vTakeBack)
                    return SetInstructionStatus(vID, "Rejected", "Verified");
                if (!Exists("Rejection", "CREJECTIONCODE", f[1]))
                    throw Refuse("Request " + f[0] + ": rejection code " + f[1] + " does not exist");
                return SetInstructionStatus(vID, "Entered", "Rejected", f[1]) + SetInstructionStatus(vID, "Verified", "Rejected", f[1]);
            }));
            return vCount + " " + vType.ToString().ToLower() + " requests " + (vTakeBack ? "restored" : "rejected");
        }
    }
}
