using System;
using System.Collections.Generic;
using System.Data;
using Model;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllInterDPPOA : bllBase
    {
        public bllInterDPPOA(modUsers vUser)
            : base(vUser)
        {
        }

        // An unused slip's account, or to edit, the instructions on the used slip.
        public modZipClass getSerialData(modInterDepositoryInstructions vInterDepository, bool vIsedit)
        {
            string vStatus;
            DataTable dt = Slip(vInterDepository.NSLIPNO, null, vInterDepository.CPREFIX, out vStatus);
            if (vStatus != (vIsedit ? "Used" : "Unused"))
                throw Refuse("Slip " + vInterDepository.CPREFIX + vInterDepository.NSLIPNO + " is " + vStatus.ToLower());
            return vIsedit ? ZipQuery("SELECT * FROM Instruction WHERE CCLIENTBOID = ? AND NSLIPNO = ? AND IFNULL(CPREFIX, '') = IFNULL(?, '')", dt.Rows[0]["CCLIENTBOID"], vInterDepository.NSLIPNO, dt.Rows[0]["CPREFIX"])
                : ZipWithSerialization(dt);
        }

        // Inter-depository instructions that a POA holder verified for the account gives on its slip.
        public string ConfigInterDPPOA(modInterDepositoryInstructions vInterDepository)
        {
            foreach (modInstruction r in vInterDepository.INSTRUCTIONS ?? new List<modInstruction>())
            {
                r.NINSTRUCTIONTYPE = InstructionType.InterDepository;
                r.NSLIPNO = vInterDepository.NSLIPNO;
                r.CPREFIX = vInterDepository.CPREFIX;
                if (vInterDepository.Action != Model.Settings.Action.Delete && ExecuteScalar("SELECT 1 FROM ClientPOA WHERE CCLIENTBOID = ? AND CPOAID = ? AND CVERIFIED = 'Y'", r.CCLIENTBOID, r.CPOAID) == null)
                    throw Refuse("POA " + r.CPOAID + " is not verified for account " + r.CCLIENTBOID);
            }
            return SaveInstructions(vInterDepository.INSTRUCTIONS, vInterDepository.Action);
        }
    }
}
