/*
 * Remat rejections reuse the demat rejection's Reject and Rejected with the Remat type. The
 * listing offers verified remat requests, and rejections arrive as a list of models rather than a
 * file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;
using Model.Settings;
using Model.Transactions.Remat;
using Model.User;

namespace BusinessLogicLayer.Transactions.Remat
{
    public class bllRematRejectionTrn : Demat.bllDematRejection
    {
        public bllRematRejectionTrn(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getRematRejectionDetails(modRematRejectionTrn vRemat)
        {
            return ZipWithSerialization(Match("InstructionDetail", vRemat, "NINSTRUCTIONTYPE = ? AND CSTATUS = 'Verified'", (int)InstructionType.Remat));
        }

        public string SetRematRejection(List<modRematRejectionTrn> vRematRejectionTrnD, object vuserState)
        {
            // Each model becomes a number and a rejection code, the row shape Reject reads.
            return Reject(InstructionType.Remat, vRematRejectionTrnD.Select(r => new[] { r.CREFERENCENO, r.CREJECTIONCODE }));
        }

        public modZipClass getRematSavedDetails()
        {
            return Rejected(InstructionType.Remat, null);
        }
    }
}
