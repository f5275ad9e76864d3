/*
 * Reloads the instructions written on a slip so they can be edited, each with the slip's client
 * name, and reports the clearing member partner of the first instruction.
 */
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

        public modZipClass getCommonSerialNoDetail(modCommonInstructionParam vCommInst, out string vCorrespondingBpId, out string vStatus)
        {
            // Rows[0] takes the first row Slip returns. Its account, prefix and client name drive
            // the query below in place of the caller's prefix.
            DataRow dr = Slip(vCommInst.NSLIPNO, null, vCommInst.CPREFIX, out vStatus).Rows[0];
            // Wrapping both sides in IFNULL lets a null prefix match a null stored prefix, which a
            // plain = would not. The client name is bound as a constant column on every row.
            DataTable dt = GetDataTable("SELECT *, ? CCLIENTNAME FROM Instruction WHERE CCLIENTBOID = ? AND NSLIPNO = ? AND IFNULL(CPREFIX, '') = IFNULL(?, '')",
                dr["CCLIENTNAME"], dr["CCLIENTBOID"], vCommInst.NSLIPNO, dr["CPREFIX"]);
            // The result is "" when no instruction is on the slip yet; otherwise it is the first
            // row's CCMBPID.
            vCorrespondingBpId = dt.Rows.Count > 0 ? Convert.ToString(dt.Rows[0]["CCMBPID"]) : "";
            return ZipWithSerialization(dt);
        }
    }
}
