/*
 * Handles inter-depository instructions given under a power of attorney: it loads a slip, or its
 * instructions when editing, and saves rows after stamping each one with the slip and type and
 * checking its POA.
 */
using System;
using System.Collections.Generic;
using Model;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllInterDPPOA : bllCommonInstruction
    {
        public bllInterDPPOA(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getSerialData(modInterDepositoryInstructions vInterDepository, bool vIsedit)
        {
            string vBPID, vStatus;
            // Edit mode reads the instructions already written through getCommonSerialNoDetail and
            // drops its out values. Otherwise only the slip row is returned.
            return vIsedit ? getCommonSerialNoDetail(new modCommonInstructionParam { NSLIPNO = vInterDepository.NSLIPNO, CPREFIX = vInterDepository.CPREFIX }, out vBPID, out vStatus)
                : ZipWithSerialization(Slip(vInterDepository.NSLIPNO, null, vInterDepository.CPREFIX, out vStatus));
        }

        // Instructions that a POA holder verified for the account gives on its slip.
        public string ConfigInterDPPOA(modInterDepositoryInstructions vInterDepository)
        {
            // A null Rows is treated as empty for the loop but is passed to SaveInstructions as it
            // stands.
            foreach (modInstruction r in vInterDepository.Rows ?? new List<modInstruction>())
            {
                // Type, slip number and prefix are copied from the header onto each row,
                // overwriting whatever the row carried.
                r.NINSTRUCTIONTYPE = InstructionType.InterDepository;
                r.NSLIPNO = vInterDepository.NSLIPNO;
                r.CPREFIX = vInterDepository.CPREFIX;
                // Except on Delete, the POA must be marked verified ('Y') for that row's account.
                // The first row that fails stops the save before anything is written.
                if (vInterDepository.Action != Model.Settings.Action.Delete && ExecuteScalar("SELECT 1 FROM ClientPOA WHERE CCLIENTBOID = ? AND CPOAID = ? AND CVERIFIED = 'Y'", r.CCLIENTBOID, r.CPOAID) == null)
                    throw Refuse("POA " + r.CPOAID + " is not verified for account " + r.CCLIENTBOID);
            }
            return SaveInstructions(vInterDepository.Rows, vInterDepository.Action);
        }
    }
}
