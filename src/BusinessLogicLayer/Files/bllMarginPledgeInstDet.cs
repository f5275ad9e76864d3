/*
 * Imports margin pledges from an uploaded file. Every row must name a clearing member found in the
 * BP master. The rows then go to ImportInstructions as pledge, unpledge or invocation, and its
 * result is returned zipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;
using Model.Files;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Files
{
    public class bllMarginPledgeInstDet : bllBase
    {
        public bllMarginPledgeInstDet(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass InsertMarginPledge(modImportFiles voImportFile)
        {
            // Pledges, each naming its clearing member (CCMBPID).
            List<modInstruction> vRows = Records<modInstruction>(ReadTable(voImportFile.CFILENAME, "Instruction"));
            // A null CCMBPID is looked up as an empty string. The first row that fails stops the
            // import before ImportInstructions runs.
            modInstruction vOther = vRows.FirstOrDefault(r => !Exists("BP", "CBPID", r.CCMBPID ?? ""));
            if (vOther != null)
                throw Refuse("The margin pledge of " + vOther.CCLIENTBOID + " names no clearing member of the BP master");
            return ZipWithSerialization(ImportInstructions(vRows, "MarginPledge", voImportFile.CFILENAME, InstructionType.Pledge, InstructionType.Unpledge, InstructionType.Invocation));
        }
    }
}
