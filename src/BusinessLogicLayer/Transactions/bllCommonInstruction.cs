using System;
using System.Data;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllCommonInstruction : bllBase
    {
        public bllCommonInstruction(modUsers vUser)
            : base(vUser)
        {
        }

        // The instructions on a slip of an assigned book, the slip's status and the clearing member's BP ID they name.
        public modZipClass getCommonSerialNoDetail(modCommonInstructionParam vCommInst, out string vCorrespondingBpId, out string vStatus)
        {
            DataRow dr = Slip(vCommInst.NSLIPNO, vCommInst.CSLIPBOOKTAG, vCommInst.CPREFIX, out vStatus).Rows[0];
            DataTable dt = GetDataTable("SELECT *, ? CCLIENTNAME FROM Instruction WHERE CCLIENTBOID = ? AND NSLIPNO = ? AND IFNULL(CPREFIX, '') = IFNULL(?, '')",
                dr["CCLIENTNAME"], dr["CCLIENTBOID"], vCommInst.NSLIPNO, dr["CPREFIX"]);
            vCorrespondingBpId = dt.Rows.Count > 0 ? Convert.ToString(dt.Rows[0]["CCMBPID"]) : "";
            return ZipWithSerialization(dt);
        }
    }
}
